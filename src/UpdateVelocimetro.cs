/*
 * Four times a second, shows moveairplane.speed × 0.4 as km/h with two decimals and positiony × 10
 * as whole metres, with negatives shown as 0. It also sets som's volume to 0.2 plus speed/800.
 * Example: speed 500 gives "200.00 km/h" and volume 0.825.
 */
using UnityEngine;

public class UpdateVelocimetro : MonoBehaviour
{
    public TextMesh texto;
    public TextMesh altimetro;
    public AudioSource som;

    private int frameCount = 0;
    private float nextUpdate = 0;
    private float updateRate = 4;

    void Start()
    {
        texto.renderer.material.color = Color.red;
        altimetro.renderer.material.color = Color.red;
    }

    void Update()
    {
        frameCount++;
        if (Time.time > nextUpdate)
        {
            // 1/updateRate is 0.25 s, so the labels refresh about four times a second, not every
            // frame.
            nextUpdate = Time.time + 1.0f / updateRate;
            frameCount = 0;

            string velocidade = string.Format("{0:F2} km/h", (moveairplane.speed*0.4<0?0:moveairplane.speed*0.4));
            texto.text = velocidade;

            string altitude = string.Format("{0:F0} m", (moveairplane.positiony*10<0?0:moveairplane.positiony*10));
            altimetro.text = altitude;

            som.volume = 0.2f + (moveairplane.speed/800.0f);
        }
    }
}
