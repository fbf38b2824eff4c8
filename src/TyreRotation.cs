/*
 * Spins this object and five assigned wheel objects about their local x axis at Rotational_Speed
 * degrees per second, kept independent of frame rate by multiplying by Time.deltaTime.
 */
using UnityEngine;

public class TyreRotation : MonoBehaviour 
{
	public float Rotational_Speed;
	// Use this for initialization
	public GameObject FL, RL,RL1,RR1,RR;
	void Start ()
	{
		
	}

	// Update is called once per frame
	void Update () 
	{
			transform.Rotate(Vector3.right * Rotational_Speed * Time.deltaTime);
			FL.transform.Rotate(Vector3.right * Rotational_Speed * Time.deltaTime);
			RL.transform.Rotate(Vector3.right * Rotational_Speed * Time.deltaTime);
			RL1.transform.Rotate(Vector3.right * Rotational_Speed * Time.deltaTime);
		    RR.transform.Rotate(Vector3.right * Rotational_Speed * Time.deltaTime);
		    RR1.transform.Rotate(Vector3.right * Rotational_Speed * Time.deltaTime);
	}
}
