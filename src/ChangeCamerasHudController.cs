/*
 * Switches among four cameras (plane, cockpit, wing and tower) and moves a selection marker onto
 * the chosen HUD button. changeCamera first resets to a neutral state: all cameras off, scroll
 * layer and arrow hidden, airplane model shown and cockpit overlay hidden. The switch then enables
 * only what the chosen view needs, so no view keeps state from the previous one. Start opens on
 * view 0, and CameraClick buttons call changeCamera with their index.
 */
using UnityEngine;

public class ChangeCamerasHudController : MonoBehaviour
{
    RaycastHit hit;
    Ray ray;

    public GameObject selectionCamera;
    public GameObject slide;

    public GameObject cam0;
    public GameObject cam1;
    public GameObject cam2;
    public GameObject cam3;

    public Camera cameraPlane;
    public Camera cameraCockpit;
    public Camera cameraWing;
    public Camera cameraTower;

    public GameObject airplane;
    public GameObject cockpitLayer;
    public GameObject scrollLayer;
    public GameObject scrollArrow;

    void Start ()
    {
        changeCamera(0);
    }

    void Update ()
    {
    }

    public void changeCamera(int indice)
    {
        // Base x shift for the marker relative to the chosen button. Each case adds its own x
        // nudge and the same 0.035 drop in y.
        float offset = 0.07f;

        cameraPlane.enabled = false;
        cameraCockpit.enabled = false;
        cameraWing.enabled = false;
        cameraTower.enabled = false;
        scrollLayer.renderer.enabled = false;
        scrollArrow.renderer.enabled = false;
        airplane.SetActive(true);
        cockpitLayer.SetActive(false);

        // Indices outside 0–3 match no case and leave every camera disabled after the reset above.
        switch(indice)
        {
            case 0:
                selectionCamera.transform.position = new Vector3(cam0.transform.position.x+offset+0.01f, cam0.transform.position.y-0.035f, cam0.transform.position.z);
                cameraPlane.enabled = true;
                // Only the plane view shows the scroll layer and arrow. Every other view keeps
                // them hidden from the reset.
                scrollLayer.renderer.enabled = true;
                scrollArrow.renderer.enabled = true;
                Camera.SetupCurrent(cameraPlane);
                break;
            case 1:
                selectionCamera.transform.position = new Vector3(cam1.transform.position.x+offset+0.035f, cam1.transform.position.y-0.035f, cam1.transform.position.z);
                cameraCockpit.enabled = true;
                // Cockpit view reverses two reset defaults: it hides the exterior airplane model
                // and shows the cockpit overlay.
                airplane.SetActive(false);
                cockpitLayer.SetActive(true);
                Camera.SetupCurrent(cameraCockpit);
                break;
            case 2:
                selectionCamera.transform.position = new Vector3(cam2.transform.position.x+offset, cam2.transform.position.y-0.035f, cam2.transform.position.z);
                cameraWing.enabled = true;
                Camera.SetupCurrent(cameraWing);
                break;
            case 3:
                selectionCamera.transform.position = new Vector3(cam3.transform.position.x+offset+0.01f, cam3.transform.position.y-0.035f, cam3.transform.position.z);
                cameraTower.enabled = true;
                Camera.SetupCurrent(cameraTower);
                break;
        }
    }

}
