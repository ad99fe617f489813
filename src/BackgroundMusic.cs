/*
 * Both Start and Update are empty, so this behaviour does nothing.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour { 
	

	void Start () 
	{
	}
	
	void Update () 
	{
	}
}
