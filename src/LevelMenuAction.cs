/*
 * Returns to the main menu by calling ClickPlay.makeMenuActive when this exact GameObject is
 * tapped. The hit is tested with a ray from each enabled camera at the touch-begin position.
 */
using UnityEngine;

public class LevelMenuAction : MonoBehaviour
{
    RaycastHit hit;
    Ray ray;
    public ClickPlay clickPlay;

    void Start ()
    {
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
                        if (hit.collider.gameObject == gameObject)
                        {
                            clickPlay.makeMenuActive();
                        }
                    }
                }
            }
        }
    }
}
