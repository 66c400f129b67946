/*
 * Selects one of the HUD camera views when this exact GameObject is tapped, by passing its
 * configured index to ChangeCamerasHudController.changeCamera. The hit is tested with a ray from
 * each enabled camera at the touch-begin position.
 */
using UnityEngine;

public class CameraClick : MonoBehaviour
{
    private RaycastHit hit;
    private Ray ray;
    public ChangeCamerasHudController cameraController;
    /// <summary>
    /// Should match a case that changeCamera handles, 0 to 3. Any other value leaves all four
    /// cameras disabled.
    /// </summary>
    public int indice;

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
                            cameraController.changeCamera(indice);
                        }
                    }
                }
            }
        }
    }
}
