using UnityEngine;

public class splash : MonoBehaviour
{
		public Texture splashTexture;
		int i;

		void Start ()
		{		
		}
	
		// Update is called once per frame
		void Update ()
		{		
				if (Input.GetKeyDown (KeyCode.Z)) {
						Application.CaptureScreenshot ("ScreenShot" + i + ".png", 2);
						i++;
				}
		}

		void OnGUI ()
		{
		}

		void LoadMenueScene ()
		{
		}
}
