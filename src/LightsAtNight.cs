/*
 * Holds a lights reference; its Start and LateUpdate do nothing.
 */
using UnityEngine;

public class LightsAtNight : MonoBehaviour {
	public GameObject lights;
	
	void Start () {
		
	}
	
	void LateUpdate () {
	}
}
