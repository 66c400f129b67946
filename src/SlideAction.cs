/*
 * A touch slider that turns cameraFollow about its local y. A touch that begins on this collider
 * starts a drag and sets moveairplane.hudChangingSlide. While the touch moves, the slider shifts
 * along x between its start and slideEnd's x, and the fraction travelled adds 0 to 360 degrees to
 * the starting rotation. When the touch ends, both flags clear. Update writes wantedRotation each
 * frame, and repositionSlide puts slider and rotation back.
 */
using UnityEngine;

public class SlideAction : MonoBehaviour {
	bool isMovingSlide = false;
	
	public GameObject cameraFollow;
	public GameObject slideEnd;
	
	float maxMov = .86f;
	float posXInit;
	float posXMax;
	float posClick;
	
	moveairplane scr;
	
	RaycastHit hit;
    Ray ray;
	
	float rotInit;
	float wantedRotation;
		
	void Start () {
		scr = (moveairplane) GameObject.FindGameObjectWithTag("PlayerColider").GetComponent("moveairplane");
		
		posXInit = transform.position.x;
		posXMax = slideEnd.transform.position.x;
		
		// slideEnd only marks the far limit, read above, so it is then hidden.
		slideEnd.SetActive(false);
		
		rotInit = cameraFollow.transform.localEulerAngles.y;
		wantedRotation = rotInit;
	}
	
	public void repositionSlide() {
		wantedRotation = rotInit;
		transform.position = new Vector3(posXInit, transform.position.y, transform.position.z);
	}
	
	void Update () {
		cameraFollow.transform.localEulerAngles = new Vector3(
                cameraFollow.transform.localEulerAngles.x,
                wantedRotation,
                cameraFollow.transform.localEulerAngles.z);
		
		if(TGTouchManager.state == TGTouchManager.STATE_BEGAN) {
			foreach (Camera cam in Camera.allCameras)
            {
                if (cam.enabled)
                {
					ray = cam.ScreenPointToRay(TGTouchManager.pos);
			
                    if (Physics.Raycast(ray, out hit) && hit.collider.gameObject == gameObject)
					{
						isMovingSlide = true;
						scr.hudChangingSlide = true;
						posClick = TGTouchManager.pos.x;
					}
				}	
			}
		} else if(TGTouchManager.state == TGTouchManager.STATE_MOVING) {
			if(isMovingSlide) {
				// Movement since the last frame is divided by Screen.width/2.5, so dragging across
				// the whole screen width moves the slider 2.5 units.
				float dif = (TGTouchManager.pos.x / (Screen.width/2.5f)) - (posClick / (Screen.width/2.5f));
				dif = transform.position.x + dif;
				posClick = TGTouchManager.pos.x;		
				
				dif = (dif < posXInit) ? posXInit : (dif > posXMax) ? posXMax : dif;
				transform.position = new Vector3(dif, transform.position.y, transform.position.z);
				
				float distTotal = posXMax - posXInit;
				float ondeEsta  = posXMax - transform.position.x;
				// E.g. start x 0, end 0.86 and slider at 0.43 give ondeEsta 0.43, proporcao 0.5
				// and a rotation of rotInit + 180.
				float proporcao = 1 - (ondeEsta / distTotal);
				wantedRotation = rotInit + (proporcao * 360);
				
				
			}
		} else if(TGTouchManager.state == TGTouchManager.STATE_ENDED) {
			isMovingSlide = false;
			scr.hudChangingSlide = false;
		}
	}
}
