/*
 * Once 100 frames pass outside the menu, watches the player's distance to this object. Within 30
 * units, it unlocks the next mission in PlayerPrefs, with mission 6 unlocking both 7 and 8, and
 * opens the menu through clickplay.
 */
using UnityEngine;

public class MissionStop : MonoBehaviour {

	GameObject player;
	bool changeMission;
	public ClickPlay clickplay;
	int ctd=0;

	// Use this for initialization
	void Start () {
		changeMission = true;
		player = GameObject.FindGameObjectWithTag("PlayerColider");
	}
	
	// Update is called once per frame
	void Update () {
		if(ClickPlay.isOnMenu){
			// Resetting while the menu is shown restarts the 100-frame wait each time play
			// resumes.
			ctd = 0;
			return;
		}
		
		ctd++;
		if(ctd > 100){
			float distance = Vector3.Distance(transform.position, player.transform.position);
			
			if((distance < 30) && changeMission){
				// Cleared on first arrival so the unlock and menu call happen only once.
				changeMission = false;
				if(ClickMission.indiceSelecionado == 6){
					PlayerPrefs.SetInt("UNLOCK_7",1);
					PlayerPrefs.SetInt("UNLOCK_8",1);
				}else{
					PlayerPrefs.SetInt("UNLOCK_"+(ClickMission.indiceSelecionado+1),1);
				}
				Debug.Log("TERMINAR MISSAO!");
				clickplay.makeMenuActive();
			}
		}
	}
	
	void OnCollisionEnter(Collision collision) {
	}
}
