using UnityEngine;

/// <summary>
/// Holds a list of points set in the Inspector.
/// </summary>
public class pointsPara : MonoBehaviour {
    public GameObject[] points;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
