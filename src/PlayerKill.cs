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
	
	private int ctdDead;
	
	void Start () {
		scr = (moveairplane) GameObject.FindGameObjectWithTag("PlayerColider").GetComponent("moveairplane");
		lifeManager = (LifeManager) gameObject.GetComponent("LifeManager");
		follow = (SmoothFollow) cameraOnPlayer.GetComponent("SmoothFollow");
		
		ctdDead = 0;
	}
	
	void LateUpdate () {
		
		// ctdDead makes explode run only on the first dead frame; it is reset when the player is
		// alive again.
		if(scr.playerIsDead) {
			if(ctdDead == 0)
				lifeManager.explode();
			
			ctdDead++;
		} else {
			ctdDead = 0;
		}
	}
}
