/*
 * Saves a screenshot at four times screen resolution each time T is pressed, numbering the files
 * from zero in every run.
 */
using UnityEngine;



public class CaptureScreenShots : MonoBehaviour {
	
	int screenShotNumber;
	
	void Start () {
		
	}
	
	void Update () {
		
		if (Input.GetKeyDown (KeyCode.T)) {
			Application.CaptureScreenshot ("Screenshot " + (screenShotNumber++) + ".png",4);
		}
		
	}
}
