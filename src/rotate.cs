/*
 * Spins the object around world up at four degrees per second.
 */
using UnityEngine;

public class rotate : MonoBehaviour
{
	
	void Start ()
	{
	
	}

	void Update ()
	{
		transform.Rotate (Vector3.up, Time.deltaTime * 4, Space.World);
	}
}
