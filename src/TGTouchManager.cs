using UnityEngine;

/// <summary>
/// Turns the first touch of each frame into the static state and pos that the HUD controls poll, so
/// it must run before them.
/// </summary>
public class TGTouchManager : MonoBehaviour {
	public const int STATE_NONE = 0;
	public const int STATE_BEGAN = 1;
	public const int STATE_MOVING = 2;
	public const int STATE_ENDED = 3;
	
	public static int state = STATE_NONE;
	public static Vector2 pos;
	
	void Update () {
		if(Input.touchCount == 0) {
			state = STATE_NONE;
			return;
		}
		
		Touch touch = Input.GetTouch(0);
		pos = touch.position;
		
		if(touch.phase == TouchPhase.Began) {
			state = STATE_BEGAN;
		} else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
			state = STATE_ENDED;
		} else {
			state = STATE_MOVING;
		}
	}
}
