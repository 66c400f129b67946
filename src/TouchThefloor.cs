/*
 * Sets moveairplane.pouso on every collision. After the first 100 frames, a collision with
 * anything not tagged END_MISSION also plays this object's sound and spawns explosionPrefab at the
 * first contact point, with its up axis along the surface normal.
 */
using UnityEngine;

public class TouchThefloor : MonoBehaviour {
	
	public Transform explosionPrefab;
	
	moveairplane scr;
	
	int ctd = 0;
	
	void Start () {
		scr = (moveairplane) GameObject.FindGameObjectWithTag("PlayerColider").GetComponent("moveairplane");
	}
	
	void Update() {
		ctd++;
	}
	
	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.tag != "END_MISSION" && ctd > 100) {
			audio.Play();
			
			ContactPoint contact = collision.contacts[0];
		    Quaternion rot = Quaternion.FromToRotation (Vector3.up, contact.normal);
		    Vector3 pos = contact.point;
		   
		    Instantiate (explosionPrefab, pos, rot);
		}
		
		scr.pouso = true;
	}
}
