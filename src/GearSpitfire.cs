/*
 * Swings two gear legs 0.5 degrees a frame. While GearAction.gearUp is false, left's z goes to 75
 * and right's to -75; while it is true, both go back to 0. Only left's angle is tested, and both
 * snap to the end values once it passes the limit.
 */
using UnityEngine;

public class GearSpitfire : MonoBehaviour {
	public Transform left;
	public Transform right;
	bool parar = false;
	
	float velocidade = .5f;
	
	void Start () {
	}
	
	void Update () {
		if(!GearAction.gearUp) {
			if(left.localEulerAngles.z < 75) {
				left.localEulerAngles = new Vector3(0, 0, left.localEulerAngles.z + velocidade);	
				right.localEulerAngles = new Vector3(0, 0, right.localEulerAngles.z - velocidade);
			} else {
				left.localEulerAngles = new Vector3(0, 0, 75);	
				right.localEulerAngles = new Vector3(0, 0, -75);
			}
		} else {
			if(left.localEulerAngles.z > 1) {
				left.localEulerAngles = new Vector3(0, 0, left.localEulerAngles.z - velocidade);	
				right.localEulerAngles = new Vector3(0, 0, right.localEulerAngles.z + velocidade);
			} else {
				left.localEulerAngles = new Vector3(0, 0, 0);	
				right.localEulerAngles = new Vector3(0, 0, 0);
			}
		}
	}
}
