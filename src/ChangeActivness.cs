/*
 * Keeps a set of tiles around the aircraft by leapfrogging them. Each frame, any tile farther than
 * maxDistance from the aircraft on the ground plane is moved three plane sizes toward it along the
 * axis with the larger gap. Tiles within range are activated. Start gathers the non-null
 * obj0–obj14 slots into list in slot order, and count bounds the loop in LateUpdate.
 */
using UnityEngine;
using System.Collections;

public class ChangeActivness : MonoBehaviour
{
    public GameObject Aircraft;
    public GameObject obj0;
    public GameObject obj1;
    public GameObject obj2;
    public GameObject obj3;
    public GameObject obj4;
    public GameObject obj5;
    public GameObject obj6;
    public GameObject obj7;
    public GameObject obj8;
    public GameObject obj9;
    public GameObject obj10;
    public GameObject obj11;
    public GameObject obj12;
    public GameObject obj13;
    public GameObject obj14;

    public int maxDistance;
    public bool isTerrain = false;
    public int planeSize;

    /// <summary>
    /// Holds only the non-null tiles, in slot order. count equals list.Count once Start has run.
    /// </summary>
    ArrayList list;
    int count = 0;
    int idMenorDistancia = 0;

    void Start()
    {
        list = new ArrayList();

        // Null slots are skipped, so gaps in the inspector leave no null entries in list.
        if(obj0 != null)
        {
            list.Add(obj0);
            count++;
        }
        if(obj1 != null)
        {
            list.Add(obj1);
            count++;
        }
        if(obj2 != null)
        {
            list.Add(obj2);
            count++;
        }
        if(obj3 != null)
        {
            list.Add(obj3);
            count++;
        }
        if(obj4 != null)
        {
            list.Add(obj4);
            count++;
        }
        if(obj5 != null)
        {
            list.Add(obj5);
            count++;
        }
        if(obj6 != null)
        {
            list.Add(obj6);
            count++;
        }
        if(obj7 != null)
        {
            list.Add(obj7);
            count++;
        }
        if(obj8 != null)
        {
            list.Add(obj8);
            count++;
        }
        if(obj9 != null)
        {
            list.Add(obj9);
            count++;
        }
        if(obj10 != null)
        {
            list.Add(obj10);
            count++;
        }
        if(obj11 != null)
        {
            list.Add(obj11);
            count++;
        }
        if(obj12 != null)
        {
            list.Add(obj12);
            count++;
        }
        if(obj13 != null)
        {
            list.Add(obj13);
            count++;
        }
        if(obj14 != null)
        {
            list.Add(obj14);
            count++;
        }
    }

    private int ctd = 0;
    /// <summary>
    /// Runs after every Update, so the aircraft's position for this frame is final before tiles are
    /// moved.
    /// </summary>
    void LateUpdate()
    {
        // With no aircraft assigned, no tile is moved or activated.
        if (Aircraft == null)
            return;

        for (var i = 0; i < count; i++)
        {
            GameObject go = (GameObject)list[i];

            // Height is dropped: x and z form a 2D point, so only ground-plane distance counts.
            Vector2 objPosition = new Vector2(go.transform.position.x, go.transform.position.z);
            Vector2 aircraftPosition = new Vector2(Aircraft.transform.position.x, Aircraft.transform.position.z);

            float distance = Vector2.Distance(aircraftPosition, objPosition);

            if (distance > maxDistance)
            {
                float diffX = Aircraft.transform.position.x - objPosition.x;
                // objPosition.y holds the tile's z, so diffY is the z difference.
                float diffY = Aircraft.transform.position.z - objPosition.y;

                // Only the axis with the larger gap is corrected, and a tie goes to x. A tile
                // still out of range after one jump moves again on the next frame.
                bool pushY = Mathf.Abs(diffY) > Mathf.Abs(diffX);

                if (pushY) //push objY
                {
                    float val = diffY>0?1:-1;
                    // Example: planeSize 1000 and maxDistance 1500, with the aircraft at z 0 and
                    // the tile at z -1600. Distance 1600 exceeds the limit and diffY is 1600, so
                    // the tile moves +3000 to z 1400. Translate uses the tile's local axes by
                    // default.
                    go.transform.Translate(new Vector3(0,0, val*(planeSize*3)));
                }

                else //push objX
                {
                    float val = diffX>0?1:-1;
                    go.transform.Translate(new Vector3(val*(planeSize*3), 0, 0));
                }
            }
            else
            {
                // Inside this branch distance is already at most maxDistance, so the tile is
                // always activated here.
                if (distance <= maxDistance)
                {
                    // SetActive is called only for inactive tiles, so tiles already shown are left
                    // alone.
                    if (!go.activeSelf)
                    {
                        go.SetActive(true);
                    }
                }
                else
                {
                    go.SetActive(false);
                }
            }
        }
    }
}
