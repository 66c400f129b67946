/*
 * Moves between the main menu and a mission. makeMenuActive shows the menu mesh and the menu
 * camera, and turns off the game camera, its audio listener and the player object. Tapping this
 * object calls changeToMission, which reverses that switch. It then reads
 * ClickMission.indiceSelecionado to pick the start speed, start point, parking marker point and
 * which airport objects carry the EnemyColider tag. Finally it hands the speed and start point to
 * moveairplane.startParameters.
 */
using UnityEngine;

public class ClickPlay : MonoBehaviour
{
    RaycastHit hit;
    Ray ray;

    public Camera cameraMenu;
    public Camera cameraGame;

    public GameObject jogador;
    public GameObject parkingFinger;
    public GameObject loading;
    public GameObject mainMenuMesh;

    public GameObject airport0;
    public GameObject airport1;

    public SlideAction slide;
    /// <summary>
    /// Static flags for other scripts. isOnMenu is true after makeMenuActive and false after
    /// changeToMission.
    /// </summary>
    public static bool isOnMenu = true, isNight;

    void Start ()
    {
        loading.SetActive(false);

        // FindGameObjectWithTag returns only active objects, so the PlayerColider object must be
        // active when Start runs.
        scr = ((moveairplane)GameObject.FindGameObjectWithTag("PlayerColider").GetComponent("moveairplane"));

        makeMenuActive();
    }

    public void makeMenuActive()
    {
        mainMenuMesh.SetActive(true);

        // The game camera's listener is off while the menu shows, and changeToMission turns it
        // back on.
        AudioListener al = ((AudioListener)cameraGame.GetComponent("AudioListener"));
        al.enabled = false;

        cameraGame.enabled = false;
        jogador.SetActive(false);
        isOnMenu = true;
        cameraMenu.enabled = true;
        Camera.SetupCurrent(cameraMenu);
    }

    private int ctd = 0;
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
                            // loading is switched off again inside changeToMission in the same
                            // frame.
                            loading.SetActive(true);

                            changeToMission();
                        }
                    }
                }
            }
        }
    }

    moveairplane scr;

    void changeToMission()
    {
        AudioListener al = ((AudioListener)cameraGame.GetComponent("AudioListener"));
        al.enabled = true;

        cameraGame.enabled = true;
        jogador.SetActive(true);
        loading.SetActive(false);
        cameraMenu.enabled = false;
        Camera.SetupCurrent(cameraGame);

        parkingFinger.SetActive(true);

        isOnMenu = false;

        // Defaults used when a case leaves a value unset. Missions 2 and 4 start at speed 0, and
        // mission 4 keeps pointAero at the origin with its parking marker hidden. A selection
        // outside 1–4 keeps all three defaults and the airport tags as they were.
        Vector3 pointRef = Vector3.zero;
        Vector3 pointAero = Vector3.zero;
        float speed = 0;



        switch(ClickMission.indiceSelecionado)
        {
            case 1: 
                isNight = false;
                speed = 700;
                pointRef = new Vector3(-355.6f, 500, -2300);
                pointAero = new Vector3(-449.61f, 287.64f, -3788.85f);
                airport0.tag = "EnemyColider";
                airport1.tag = "Untagged";
                break;
            case 2:
                pointRef = new Vector3(-398.06f, 288.11f, -3580.71f);
                pointAero = new Vector3(-1646.78f, 329.16f, -5537.03f);
                isNight = false;
                airport1.tag = "EnemyColider";
                airport0.tag = "Untagged";
                break;
            case 3:
                speed = 700;
                pointRef = new Vector3(-650.6f, 600, -6000);
                pointAero = new Vector3(-449.61f, 287.64f, -3788.85f);
                isNight = false;
                airport0.tag = "EnemyColider";
                airport1.tag = "Untagged";
                break;
            case 4:
                pointRef = new Vector3(-398.06f, 288.11f, -3580.71f);
                isNight = false;
                parkingFinger.SetActive(false);
                airport0.tag = "EnemyColider";
                // Mission 4 is the only case that tags both airports at once.
                airport1.tag = "EnemyColider";
                break;
        }
            
        // The game camera is placed on the same start point that moveairplane receives.
        scr.startParameters(speed, pointRef.x, pointRef.y, pointRef.z);
        cameraGame.transform.position = pointRef;

        // Called after the camera has moved to the start point.
        slide.repositionSlide();

        parkingFinger.transform.position = pointAero;

        GameObject plane = GameObject.FindGameObjectWithTag("PlayerColider");
        plane.transform.rotation = new Quaternion(0,180,0,0);

        mainMenuMesh.SetActive(false);

        // Set on every mission start.
        AdmobManager.showInterstitialAgain = true;
    }





}
