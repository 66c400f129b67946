// A stand-in for Unity's SmoothFollow camera script (its standard assets): the component alone,
// since the game only looks it up and calls none of its members.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
}
