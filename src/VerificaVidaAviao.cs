/*
 * After this component's first 50 frames, any collision logs a message picked by frenteDoAviao. A
 * collision with anything not tagged END_MISSION also calls moveairplane.destruirAviao.
 */
using UnityEngine;

public class VerificaVidaAviao : MonoBehaviour {
	moveairplane scr;
	
	int ctd = 0;
	
	public bool frenteDoAviao = false;
	
	void Start () {
		scr = (moveairplane) GameObject.FindGameObjectWithTag("PlayerColider").GetComponent("moveairplane");
	}
	
	void Update() {
		ctd++;
	}
	
	void OnCollisionEnter(Collision collision) {
		
		if(ctd > 50) {
			if(frenteDoAviao) {
				Debug.Log("Bateu frente");
			} else {
				Debug.Log("Bateu fundo");
			}
			
			if(collision.gameObject.tag != "END_MISSION") {
				scr.destruirAviao();
			}
		}
	}
}
