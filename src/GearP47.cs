/*
 * Swings three gear legs 0.2 degrees a frame by GearAction.gearUp. While the flag is set, left's z
 * goes to 75, right's to -75 and front's x to 75; while it is clear, all return to 0. Only left's
 * angle is tested, and all legs snap to the exact end values once it passes the limit.
 */
using UnityEngine;

public class GearP47 : MonoBehaviour {
	public Transform left;
	public Transform right;
	public Transform front;
	bool parar = false;
	
	float velocidade = .2f;
	
	void Start () {
	}
	
	void Update () {
		if(GearAction.gearUp) {
			if(left.localEulerAngles.z < 75) {
				left.localEulerAngles = new Vector3(0, 0, left.localEulerAngles.z + velocidade);	
				right.localEulerAngles = new Vector3(0, 0, right.localEulerAngles.z - velocidade);
				front.localEulerAngles = new Vector3(front.localEulerAngles.x + velocidade, 0, 0);
			} else {
				left.localEulerAngles = new Vector3(0, 0, 75);	
				right.localEulerAngles = new Vector3(0, 0, -75);
				front.localEulerAngles = new Vector3(75, 0, 0);
			}
		} else {
			// The limit is 1, not 0, because read-back angles are in 0 to 360 and a step below 0
			// would read near 360.
			if(left.localEulerAngles.z > 1) {
				left.localEulerAngles = new Vector3(0, 0, left.localEulerAngles.z - velocidade);	
				right.localEulerAngles = new Vector3(0, 0, right.localEulerAngles.z + velocidade);
				front.localEulerAngles = new Vector3(front.localEulerAngles.x - velocidade, 0, 0);
			} else {
				left.localEulerAngles = new Vector3(0, 0, 0);	
				right.localEulerAngles = new Vector3(0, 0, 0);
				front.localEulerAngles = new Vector3(0, 0, 0);
			}
		}
	}
}
