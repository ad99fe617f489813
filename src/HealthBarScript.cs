/*
 * Hides the renderer unless the object is named BossIndicator, and turns it toward CameraShifter
 * every frame.
 */
using UnityEngine;

public class HealthBarScript : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		if (gameObject.name != "BossIndicator")
			renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.LookAt (GameObject.Find ("CameraShifter").transform);
	}
}
