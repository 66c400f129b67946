/*
 * Swings two gear legs 0.5 degrees a frame by GearAction.gearUp, testing only left's z. While the
 * flag is set, left falls and right rises until left reaches 195; they are then held at 188 and
 * 350. While it is clear, left rises and right falls until left reaches 260, and both are then
 * held at 270.
 */
using UnityEngine;

public class TremDePouso : MonoBehaviour {
	public Transform left;
	public Transform right;
	bool parar = false;
	
	float velocidade = .5f;
	
	void Start () {
	}
	
	void Update () {
		if(GearAction.gearUp) {
			if(left.localEulerAngles.z > 195) {
				left.localEulerAngles = new Vector3(0, 0, left.localEulerAngles.z - velocidade);	
				right.localEulerAngles = new Vector3(0, 0, right.localEulerAngles.z + velocidade);
			} else {
				left.localEulerAngles = new Vector3(0, 0, 188);	
				right.localEulerAngles = new Vector3(0, 0, 350);
			}
		} else {
			if(left.localEulerAngles.z < 260) {
				left.localEulerAngles = new Vector3(0, 0, left.localEulerAngles.z + velocidade);	
				right.localEulerAngles = new Vector3(0, 0, right.localEulerAngles.z - velocidade);
			} else {
				left.localEulerAngles = new Vector3(0, 0, 270);	
				right.localEulerAngles = new Vector3(0, 0, 270);
			}
		}
	}
}
