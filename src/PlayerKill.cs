using UnityEngine;

/// <summary>
/// Triggers the player explosion once when moveairplane reports death.
/// </summary>
public class PlayerKill : MonoBehaviour {
	moveairplane scr;
	
	LifeManager lifeManager;
	public GameObject deadParticle;
	
	private int ctd;
	
	public Camera cameraOnPlayer;
	private SmoothFollow follow;
	
	public GameObject hasTheColider;
	
	private int ctdDebug;
	
	void Start () {
		scr = (moveairplane) GameObject.FindGameObjectWithTag("PlayerColider").GetComponent("moveairplane");
		lifeManager = (LifeManager) gameObject.GetComponent("LifeManager");
		follow = (SmoothFollow) cameraOnPlayer.GetComponent("SmoothFollow");
		
		ctdDebug = 0;
	}
	
	void LateUpdate () {
		
		// ctdDebug makes explode run only on the first dead frame; it is reset when the player is
		// alive again.
		if(scr.playerIsDead) {
			if(ctdDebug == 0)
				lifeManager.explode();
			
			ctdDebug++;
		} else {
			ctdDebug = 0;
		}
	}
}
