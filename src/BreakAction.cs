/*
 * Toggles the static breakAll when a touch begins on this object's collider, found by a raycast
 * from an enabled camera. It slides lever by 0.01 a frame toward local y 0.1 while the flag is
 * set, or toward -0.2 while it is clear.
 */
using UnityEngine;

public class BreakAction : MonoBehaviour {
	moveairplane scr;
	public Transform lever;
	
	RaycastHit hit;
    Ray ray;
	
	public static bool breakAll;
	
	static int breakCount;
	
	void Start () {
		scr = (moveairplane) GameObject.FindGameObjectWithTag("PlayerColider").GetComponent("moveairplane");
		
		breakAll = false;
	}
	
	void Update () {
		// A toggle sets the static breakCount to 10 and it drops by one each frame, so further
		// toggles wait 10 frames, including a second camera's hit on the same touch.
		breakCount--;
		if(TGTouchManager.state == TGTouchManager.STATE_BEGAN) {
			foreach (Camera cam in Camera.allCameras)
            {
				if (cam.enabled)
				{
				    ray = cam.ScreenPointToRay(TGTouchManager.pos);
		
					if (Physics.Raycast(ray, out hit) && hit.collider.gameObject == gameObject)
					{
						if(breakCount <= 0) {
							breakCount = 10;
							breakAll = !breakAll;
						}
					}		
				}
			}
		}
		
		if(breakAll) {
			if(lever.localPosition.y < .1f)
				lever.localPosition = new Vector3(lever.localPosition.x, lever.localPosition.y + .01f, lever.localPosition.z);
			
		} else {
			if(lever.localPosition.y > -.2f)
				lever.localPosition = new Vector3(lever.localPosition.x, lever.localPosition.y - .01f, lever.localPosition.z);
		}
	}
}
