/*
 * Burns one engine. pegarFogo, run by a collision not tagged END_MISSION or by AsaOnFire, sets a
 * 200-frame count and marks this side damaged on moveairplane. Each LateUpdate while burning
 * spawns explosionPrefab at the engine and counts down; below 0 the fire stops and the damage flag
 * clears. onFire restarts it every frame, as does mission index 3 or 6 for the left engine. A dead
 * player clears it.
 */
using UnityEngine;

public class TurbinaOnFire : MonoBehaviour {
	
	public Transform explosionPrefab;
	private bool startFire = false;
	
	moveairplane scr;
	
	int ctd = 0;
	int ctdFire = 0;
	
	public bool iAmLeft = false;
	public bool onFire = false;
	
	void Start () {
		scr = (moveairplane) GameObject.FindGameObjectWithTag("PlayerColider").GetComponent("moveairplane");
	}
	
	void LateUpdate () {
		if(onFire) {
			startFire = true;
			ctdFire = 200;
		}
		
		if((ClickMission.indiceSelecionado == 3 && iAmLeft) || (ClickMission.indiceSelecionado == 6 && iAmLeft)) {
			pegarFogo();
		} else {
			// Before frame 1000 this zeroes the count each frame, so a fire started then spawns
			// once and ends.
			if(ctd < 1000) ctdFire = 0;
		}
		
		ctd++;
		
		if(ctd % 1 == 0 && startFire) {
			Quaternion rot = Quaternion.FromToRotation (Vector3.up, transform.forward);
		    Vector3 pos = transform.position;
		    						
		    Instantiate (explosionPrefab, pos, rot);
		    
		    ctdFire--;
		    startFire = ctdFire >= 0;
		    
		    if(!startFire) {
		    	if(iAmLeft) {
		    		scr.turbinaLeftDamage = false;
		    	} else {
		    		scr.turbinaRightDamage = false;
		    	}
		    }
		}
		
		if(scr.playerIsDead) {
			ctdFire = 200;
			startFire = false;
			
			scr.turbinaLeftDamage = false;
			scr.turbinaRightDamage = false;
		}
	}
	
	public void pegarFogo() {
		startFire = true;
			ctdFire = 200;
		if(iAmLeft) {
			scr.turbinaLeftDamage = true;
		} else {
			scr.turbinaRightDamage = true;
		}
	}
	
	void OnCollisionEnter(Collision collision) {		
		if(collision.gameObject.tag != "END_MISSION") {
			pegarFogo();
		}
	}
}
