using UnityEngine;

public class GirarTorre : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns three degrees per frame, so speed depends on frame rate: 90 degrees a second at 30
		// fps.
		transform.Rotate(new Vector3(0,3,0));
	}
}
