/*
 * At start, saves the mission name, resets the shared explosion flag and kill goal, and activates
 * one of five planes from USER_PLANE. Only that plane gets the "PlayerColider" tag. Each frame
 * afterwards, an explosion saves the best score and returns to MainMenu after 200 frames.
 * Otherwise, reaching goalMissao kills returns there after 200 more frames.
 */
using UnityEngine;

public class MissionConfig : MonoBehaviour {

	/// <summary>
	/// Static and shared with other scripts, so Start resets it because static values survive scene
	/// loads.
	/// </summary>
	public static bool playerExplodiu;
	int ctdExplodiu;
	public string missionName;
	public int goalMissao = 15;
	public static int goalEnemiesKill;
	int contadorFinal;
	
	public GameObject planeP51;
	public GameObject planeP47;
	public GameObject planeP40;
	public GameObject planeSpitfire;
	public GameObject planeF4U;
	
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetString("MISSION_NAME",missionName);
		PlayerPrefs.SetInt("FORCE_LOAD",0);
		
		playerExplodiu = false;
		// Copies the inspector goal into a static field readable without an instance.
		goalEnemiesKill = goalMissao;
		
		int userPlane = PlayerPrefs.GetInt("USER_PLANE");
		
		// All tags are cleared first so only the chosen plane carries "PlayerColider". A
		// USER_PLANE outside 0 to 4 tags none and leaves active states unchanged, while a missing
		// key reads as 0 and picks the P51.
		planeP51.tag = string.Empty;
		planeP47.tag = string.Empty;
		planeP40.tag = string.Empty;
		planeSpitfire.tag = string.Empty;
		planeF4U.tag = string.Empty;
		
		if(userPlane == 0){
			planeP51.SetActive(true);
			planeP51.tag = "PlayerColider";
			
			planeP47.SetActive(false);
			planeP40.SetActive(false);
			planeSpitfire.SetActive(false);
			planeF4U.SetActive(false);
		}else if(userPlane == 1){
			planeP51.SetActive(false);
			planeP47.SetActive(true);
			planeP47.tag = "PlayerColider";
			
			planeP40.SetActive(false);
			planeSpitfire.SetActive(false);
			planeF4U.SetActive(false);
		}else if(userPlane == 2){
			planeP51.SetActive(false);
			planeP47.SetActive(false);
			planeP40.SetActive(true);
			planeP40.tag = "PlayerColider";
			
			planeSpitfire.SetActive(false);
			planeF4U.SetActive(false);
		}else if(userPlane == 3){
			planeP51.SetActive(false);
			planeP47.SetActive(false);
			planeP40.SetActive(false);
			planeSpitfire.SetActive(true);
			planeSpitfire.tag = "PlayerColider";
			
			planeF4U.SetActive(false);
		}else if(userPlane == 4){
			planeP51.SetActive(false);
			planeP47.SetActive(false);
			planeP40.SetActive(false);
			planeSpitfire.SetActive(false);
			planeF4U.SetActive(true);
			planeF4U.tag = "PlayerColider";
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(playerExplodiu){
			int score = PlayerPrefs.GetInt("SCORE");
			// Runs every frame while exploded but only ever raises the stored score.
			if( score < KillsCount.enemiesDestroyed ){
				PlayerPrefs.SetInt("SCORE",KillsCount.enemiesDestroyed);
			}
			
			ctdExplodiu++;
			// Equality makes the load fire once. The delay is counted in frames, about 3.3 s at 60
			// fps.
			if( ctdExplodiu == 200 ){
				Application.LoadLevel("MainMenu");
			}
		}else{
			if(KillsCount.enemiesDestroyed >= goalMissao){
				contadorFinal++;
				
				// Counts only frames after the goal is reached, so 200 frames pass from that
				// point.
				if(contadorFinal >= 200){
					Application.LoadLevel("MainMenu");
				}
			}
		}
	}
}
