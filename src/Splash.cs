/*
 * Saves a screenshot at double resolution each time Z is pressed; the other Unity callbacks are
 * empty.
 */
using UnityEngine;

public class splash : MonoBehaviour
{
		public Texture splashTexture;
		/// <summary>
		/// Restarts at zero each run, so file names repeat between runs.
		/// </summary>
		int screenShotNumber;

		void Start ()
		{		
		}
	
		// Update is called once per frame
		void Update ()
		{		
				if (Input.GetKeyDown (KeyCode.Z)) {
						Application.CaptureScreenshot ("ScreenShot" + screenShotNumber + ".png", 2);
						screenShotNumber++;
				}
		}

		void OnGUI ()
		{
		}

		void LoadMenueScene ()
		{
		}
}
