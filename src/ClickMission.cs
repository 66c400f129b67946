/*
 * Mission selection button. Tapping it makes its mission the selected one, which ClickPlay reads
 * from the static indiceSelecionado. Each instance shows its description only while its index is
 * selected. It hides its lock icon once the PlayerPrefs key "UNLOCK_" plus its index holds 1.
 */
using UnityEngine;

public class ClickMission : MonoBehaviour
{
    private RaycastHit hit;
    private Ray ray;
    private float minhaProxX;
    public GameObject locked;
    public GameObject descricao;
    public GameObject playButton;
    float posXInicial = 0.04f;
    /// <summary>
    /// Static and shared by all buttons, so one tap changes which description every instance shows
    /// on the next frame.
    /// </summary>
    public static int indiceSelecionado = 1;
    public int indiceMissao = 1;
    bool isUnlocked;

    void Start ()
    {
        // Every instance writes this at Start, so mission 1 always counts as unlocked, and the
        // selection restarts at 1.
        PlayerPrefs.SetInt("UNLOCK_"+1, 1);
        indiceSelecionado = 1;

        if (indiceMissao == 1)
        {
            descricao.SetActive (true);
        }
    }
    
    void Update ()
    {

        if (indiceMissao == indiceSelecionado)
        {
           descricao.SetActive (true);
        }
        else
        {
            descricao.SetActive (false);
        }

        // Read every frame, so an unlock written elsewhere to PlayerPrefs shows up without a
        // reload.
        isUnlocked = PlayerPrefs.GetInt("UNLOCK_"+indiceMissao) == 1;

        if(isUnlocked)
        {
            // The lock renderer is only hidden here and never re-enabled by this code.
            locked.renderer.enabled = false;
        }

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
                            indiceSelecionado = indiceMissao;

                            // Tapping a locked mission still selects it, but it hides the play
                            // button.
                            if(isUnlocked)
                                playButton.SetActive(true);
                            else
                                playButton.SetActive(false);
                        }
                    }
                }
            }
        }
    }
}
