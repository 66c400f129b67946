/*
 * Start stores this mission number in ClickMission.indiceSelecionado and sets moveairplane.speed:
 * 700 for missions 1, 3, 4, 6 and 10, otherwise 0. Both happen only when a "PlayerColider" object
 * exists. isNight1 reads that shared index.
 */
using UnityEngine;

public class Mission1 : MonoBehaviour {

	private moveairplane scr;
	public int thisMission;

	// Use this for initialization
	void Start () {
		GameObject masterObject = GameObject.FindGameObjectWithTag("PlayerColider");
		
		if(masterObject != null)
		{
			scr = ((moveairplane)(masterObject.GetComponent("moveairplane")));
			ClickMission.indiceSelecionado = thisMission;
			if(thisMission == 1 || thisMission == 3 || thisMission == 4 || thisMission == 6 || thisMission == 10){
				moveairplane.speed = 700;
			}else{
				moveairplane.speed = 0;
			}
		}
	}
	
	/// <summary>
	/// True for missions 4, 5, 6 and 8, based on whatever ClickMission.indiceSelecionado holds at
	/// call time.
	/// </summary>
	public static bool isNight1(){
		if(ClickMission.indiceSelecionado == 4 || ClickMission.indiceSelecionado == 5 || ClickMission.indiceSelecionado == 6 || ClickMission.indiceSelecionado == 8){
			return true;
		}
		return false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
