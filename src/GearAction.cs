/*
 * Toggles the landing gear when a collider with this object's tag is tapped. A ten-frame lockout
 * is held in the static gearCount. The static gearUp is copied to moveairplane every frame. The
 * lever's local y moves 0.01 per frame toward 0.1 when the gear is up and toward -0.2 when it is
 * down.
 */
using UnityEngine;

public class GearAction : MonoBehaviour
{
    public static bool gearUp;
    public Transform lever;
    private moveairplane scr;
    private RaycastHit hit;
    private Ray ray;
    /// <summary>
    /// Static, so every GearAction instance decrements it each frame and all instances share one
    /// lockout.
    /// </summary>
    private static int gearCount;

    void Start ()
    {
        scr = ((moveairplane)GameObject.FindGameObjectWithTag("PlayerColider").GetComponent("moveairplane"));
        // Each instance resets the shared flag to gear down at Start.
        gearUp = false;
    }

    void Update ()
    {
        gearCount--;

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
                            // After a toggle sets 10, ten decrements with one instance are needed
                            // before the next toggle.
                            if(gearCount<=0)
                            {
                                gearCount = 10;
                                gearUp = !gearUp;
                                scr.gearUp = gearUp;
                                audio.Play();
                                lever.gameObject.audio.Play();
                            }
                        }
                    }
                }
            }
        }

        // Copied every frame, not only on toggle, so moveairplane always matches the static flag.
        scr.gearUp = gearUp;

        if(gearUp)
        {
            // At 0.01 per frame, the lever takes about 30 frames to travel from -0.2 to 0.1.
            if(lever.localPosition.y<0.1f)
                lever.localPosition = new Vector3(lever.localPosition.x, lever.localPosition.y+0.01f, lever.localPosition.z);
        }
        else
        {
            if(lever.localPosition.y>-0.2f)
                lever.localPosition = new Vector3(lever.localPosition.x, lever.localPosition.y-0.01f, lever.localPosition.z);
        }
    }
}
