/*
 * A component whose Start and Update are empty, so it has no behavior.
 */
using UnityEngine;

public class HealthBarScript1 : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
 
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
