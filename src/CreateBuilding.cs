/*
 * Gives each building a random look at Start. A random digit picks one of ten day materials, and a
 * random height from 1 to maxTall stretches the object. The texture is tiled vertically to match
 * the height. Every tenth LateUpdate frame, the renderer is shown only while the PlayerColider
 * object is within 3001 units.
 */
using UnityEngine;

public class CreateBuilding : MonoBehaviour
{
    public int maxTall = 5;

    public Material mat0;
    public Material mat1;
    public Material mat2;
    public Material mat3;
    public Material mat4;
    public Material mat5;
    public Material mat6;
    public Material mat7;
    public Material mat8;
    public Material mat9;

    public Material mat0Night;
    public Material mat1Night;
    public Material mat2Night;
    public Material mat3Night;
    public Material mat4Night;
    public Material mat5Night;
    public Material mat6Night;
    public Material mat7Night;
    public Material mat8Night;
    public Material mat9Night;

    private GameObject player;

    void Start()
    {
        // Random.value lies between 0 and 1, so ×1000, truncated and taken mod 10 gives 0–9.
        // Example: 0.4567 becomes 456, then 6, which picks mat6.
        int randNumber = ((int)Mathf.Abs(Random.value*1000))%10;
        // Reseeds the global generator from its own output, which changes every later Random call
        // in the game.
        Random.seed = (int)Mathf.Abs(Random.value*1000);

        renderer.material = (randNumber==0)?mat0:((randNumber==1)?mat1:((randNumber==2)?mat2:((randNumber==3)?mat3:((randNumber==4)?mat4:((randNumber==5)?mat5:((randNumber==6)?mat6:((randNumber==7)?mat7:((randNumber==8)?mat8:mat9))))))));

        // maxTall must be at least 1, since the integer modulus by zero throws. Example: maxTall 5
        // and value 0.123 give 123 % 5 = 3, so ys is 4.
        float ys = 1 + ((int)Mathf.Abs(Random.value * 1000)) % maxTall;  
        gameObject.transform.localScale = new Vector3(1, ys, 1);

        // Tiling the texture ys times keeps it at the same apparent size as the object stretches.
        renderer.material.SetTextureScale("_MainTex", new Vector2(1,ys));

        player = GameObject.FindGameObjectWithTag("PlayerColider");	
    }

    private int ctd = 0;
    void LateUpdate()
    {
        ctd++;
        // The distance test runs only on frames 10, 20, 30 and so on, which spreads the cost.
        if(ctd%10 == 0)
        {
            if(player!=null)
            {
                float distancia = Vector3.Distance(player.transform.position, transform.position);

                if(distancia < 3001)
                {
                    renderer.enabled = true;
                }
                else
                {
                    renderer.enabled = false;
                }
            }
        }
    }

}
