/*
 * Any collision with an object not tagged END_MISSION sets the linked TurbinaOnFire on fire
 * through pegarFogo.
 */
using UnityEngine;

public class AsaOnFire : MonoBehaviour {
	
	public TurbinaOnFire turbina;
	
	void Start () {
	}
	
	void LateUpdate () {
	}
	
	void OnCollisionEnter(Collision collision) {		
		if(collision.gameObject.tag != "END_MISSION") {
			turbina.pegarFogo();
		}
	}
}
