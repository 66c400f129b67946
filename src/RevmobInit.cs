using UnityEngine;


public class RevmobInit : MonoBehaviour {

	int ctd=0;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Counts frames since this component started, one per Update.
		ctd++;
	}
}
