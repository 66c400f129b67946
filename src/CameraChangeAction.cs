/*
 * Toggles between an exterior plane camera and a cockpit camera when the player taps any collider
 * that carries this object's tag. Update casts a ray from each enabled camera at the touch-begin
 * position. The cameraCount countdown allows at most one toggle every eleven frames. changeCamera
 * flips both cameras, hides the exterior airplane model and shows the cockpit overlay in cockpit
 * view. It also sets the label to the view that the next tap switches to.
 */
using UnityEngine;

public class CameraChangeAction : MonoBehaviour
{
    public TextMesh tipeOfCam;
    public GameObject airplane;
    public Camera cameraPlane;
    public Camera cameraCockpit;
    public bool isMain = false;

    private SmoothFollow sf;
    private RaycastHit hit;
    private Ray ray;

    public GameObject cockpitLayer;

    void Start()
    {
        sf = ((SmoothFollow)cameraPlane.GetComponent("SmoothFollow"));
        // The plane camera is disabled first, so changeCamera takes its else branch and the scene
        // starts in exterior view with the label set.
        if(isMain)
        {
            cameraPlane.enabled = false;
            changeCamera();
        }
    }

    private int cameraCount = 0;
    void Update()
    {
        // Decremented every frame with no floor. A toggle resets it to 10, and it must drop below
        // 0 before the next toggle, so eleven frames must pass.
        cameraCount--;

        if(TGTouchManager.state == TGTouchManager.STATE_BEGAN)
        {
            // Each enabled camera gets its own ray, so one tap can hit through several cameras in
            // the same frame. The cameraCount check stops a second toggle.
            foreach(Camera cam in Camera.allCameras)
            {
                if(cam.enabled)
                {
                    ray = cam.ScreenPointToRay(TGTouchManager.pos);
                    if(Physics.Raycast(ray, out hit))
                    {
                        // Compares tags rather than the object itself, so any collider with the
                        // same tag counts as a tap on this button.
                        if (hit.collider.gameObject.tag == gameObject.tag)
                        {
                            if(cameraCount<0)
                            {
                                cameraCount = 10;
                                changeCamera();
                            }
                        }
                    }
                }
            }
        }
    }

    void changeCamera()
    {
        if(cameraPlane.enabled)
        {
            cameraPlane.enabled = false;
            cameraCockpit.enabled = true;
            airplane.SetActive(false);
            Camera.SetupCurrent(cameraCockpit);
            cockpitLayer.SetActive(true);
            // The label names the other view, the one the next tap switches to.
            tipeOfCam.text = "Plane";
        }
        else
        {
            cameraPlane.enabled = true;
            cameraCockpit.enabled = false;
            airplane.SetActive(true);
            cockpitLayer.SetActive(false);
            tipeOfCam.text = "Cockpit";
            Camera.SetupCurrent(cameraPlane);
        }
    }
}
