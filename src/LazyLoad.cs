using UnityEngine;

public class LazyLoad : MonoBehaviour {

	private int ctd=0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		ctd++;
		// Loading happens on the second Update, so this scene gets one frame on screen first.
		if(ctd == 2){
			Debug.Log("Loading Level: "+PlayerPrefs.GetString("TO_LOAD"));
			Application.LoadLevel("Midway");
		}
	}
}
