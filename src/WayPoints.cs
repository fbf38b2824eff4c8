using UnityEngine;

/// <summary>
/// Holds the two enemy paths set in the Inspector; each enemy walks one of them.
/// </summary>
public class WayPoints : MonoBehaviour {
    public GameObject[] waypoints;
    public GameObject[] waypoints2;
}
