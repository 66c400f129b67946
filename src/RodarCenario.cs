/*
 * Rotates its object by -0.03 degrees about y every frame, so the spin rate follows the frame
 * rate.
 */
using UnityEngine;

public class RodarCenario : MonoBehaviour
{
    void Start ()
    {
    }

    void Update ()
    {
        transform.Rotate(new Vector3(0,-0.03f,0));
    }
}
