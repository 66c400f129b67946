/*
 * Drives the throttle from touch drags. A touch that begins on a collider with this object's tag
 * starts a drag, records the touch y and flags a HUD change in moveairplane. While dragging, each
 * frame compares the current touch y with that start y to set accelerate and
 * moveairplane.accelerationUp. The lever also steps by 0.05 toward 0.3 or -0.2. When the touch
 * ends, the drag stops and the lever returns to 0.1.
 */
using UnityEngine;

public class ThrottleAction : MonoBehaviour
{
    public Transform alavanca;
    private RaycastHit hit;
    private Ray ray;
    private float referencedY;
    /// <summary>
    /// Static, so these flags are shared across instances and readable by other scripts.
    /// </summary>
    public static bool changingThrottle;
    public static bool accelerate;

    private float oldY;
    private moveairplane scr;

    void Start ()
    {
        scr = ((moveairplane)GameObject.FindGameObjectWithTag("PlayerColider").GetComponent("moveairplane"));
    }

    void Update ()
    {
        if(TGTouchManager.state == TGTouchManager.STATE_BEGAN)
        {
            foreach(Camera cam in Camera.allCameras)
            {
                if(cam.enabled)
                {
                    ray = cam.ScreenPointToRay(TGTouchManager.pos);
                    if(Physics.Raycast(ray, out hit))
                    {
                        if (hit.collider.gameObject.tag == gameObject.tag)
                        {
                            changingThrottle = true;
                            scr.hudChangingAcceleration = true;
                            // oldY is set only when the touch begins, so direction is judged
                            // against the start point, not the previous frame.
                            oldY = TGTouchManager.pos.y;
                            audio.Play();
                        }
                    }
                }
            }
        }
        else if(TGTouchManager.state == TGTouchManager.STATE_ENDED)
        {
            // Any touch ending clears the drag, even one that did not start on this control.
            scr.hudChangingAcceleration = false;
            changingThrottle = false;
            // alavanca is optional. Without it the throttle flags still change, and only the lever
            // visual is skipped.
            if(alavanca!=null)
                alavanca.localPosition = new Vector3(alavanca.localPosition.x, 0.1f, alavanca.localPosition.z);
        }

        if(changingThrottle)
        {
            float newY = TGTouchManager.pos.y;
            // The >= test means a touch that has not moved from its start counts as accelerating.
            accelerate = newY >= oldY;
            scr.accelerationUp = accelerate;

            if(alavanca!=null)
            {
                if(accelerate)
                {
                    // Steps of 0.05 while below 0.3. Once y reaches 0.3 or more, it is pinned at
                    // exactly 0.3.
                    if(alavanca.localPosition.y<0.3f)
                        alavanca.localPosition = new Vector3(alavanca.localPosition.x, alavanca.localPosition.y+0.05f, alavanca.localPosition.z);
                    else
                        alavanca.localPosition = new Vector3(alavanca.localPosition.x, 0.3f, alavanca.localPosition.z);
                }
                else
                {
                    // Mirrors the upper clamp: steps down by 0.05 while above -0.2, then pins at
                    // -0.2.
                    if(alavanca.localPosition.y>-0.2f)
                        alavanca.localPosition = new Vector3(alavanca.localPosition.x, alavanca.localPosition.y-0.05f, alavanca.localPosition.z);
                    else
                        alavanca.localPosition = new Vector3(alavanca.localPosition.x, -0.2f, alavanca.localPosition.z);
                }
            }
        }
    }
}
