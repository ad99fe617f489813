/*
 * Calls istrue every frame, but its body is empty, so nothing happens.
 */
using UnityEngine;

public class ShowPlayerHealth : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		istrue(); 
	}

	void istrue()
	{



	}

}
