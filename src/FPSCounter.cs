/*
 * Counts frames over each 1/updateRate interval (one second here) and shows the fps. It also sets
 * the static quality level 1–4, but only when fps moves more than 6 from the value that last
 * changed it.
 */
using UnityEngine;

public class FPSCounter : MonoBehaviour
{
    private int frameCount = 0;
    private float nextUpdate = 0;
    private float fps = 0.0F;
    private float updateRate = 1;
    private float oldFps = 0;

    public TextMesh fpsCounterLbl;

    public static int quality = 1;

    void Start()
    {
    }

    private int ctd = 0;
    void Update()
    {
        frameCount++;
        if (Time.time > nextUpdate)
        {
            ctd++;
            nextUpdate = Time.time + 1.0f / updateRate;
            fps = frameCount * updateRate;
            frameCount = 0;
            fpsCounterLbl.text = "" + fps;

            float diff = Mathf.Abs(fps-oldFps);
            if(diff>6)
            {
                // Example: 30 fps gives 1, 20 gives 2, 10 gives 3 and 5 gives 4.
                quality = fps>25?1:(fps>18?2:(fps>8?3:4));

                oldFps = fps;
            }
        }
    }
}
