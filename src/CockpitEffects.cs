/*
 * Each frame sets the sun light's local position to x = the player's localRotation.z, y 0, z -10.
 */
using UnityEngine;

public class CockpitEffects : MonoBehaviour {
	public Light sunLight;
	GameObject player;
	
	void Start () {
		player = GameObject.FindGameObjectWithTag("PlayerColider");
	}
	
	void LateUpdate () {
		sunLight.transform.localPosition = new Vector3(player.transform.localRotation.z,0,-10);
	}
}
