/*
 * Every LateUpdate, copies the main lever's local y onto a second lever while keeping its own x
 * and z. The copy therefore follows the original after Update has moved it.
 */
using UnityEngine;

public class TroteCockpit : MonoBehaviour
{
    public Transform alavancaPrincipal;
    public Transform alavanca;

    void Start ()
    {
    }

    void LateUpdate()
    {
        alavanca.localPosition = new Vector3(alavanca.localPosition.x, alavancaPrincipal.localPosition.y, alavanca.localPosition.z);
    }
}
