/*
 * Tracks how many objects tagged Enemy remain. Once none are left, it freezes the player's
 * controls and shows a level-clear screen. Update recounts the tag every frame. OnGUI records the
 * cleared level in PlayerPrefs and, after a short delay set through Invoke, draws full-screen art
 * with a next button and a menu button. CurrentLevel holds the level to resume.
 */
using UnityEngine;

public class enimieslength : MonoBehaviour
{
	public static int enemiesLeft = 0;
	public FPSController fpsController;
	public FPSInputController fpsInputController;
	public GunHanddle gunHandle;
	public GameObject FPSCamera;
	public static bool isPause;
	public static bool isHideCrossOver;
	public GUIText guiScore;
	public bool army;
	public GUISkin guiSkin;
	public int count;
	public bool army1;
	public bool army2;
	public bool army3;
	public bool army4;
	public bool army5;
	private int timeReload;
	public Texture levelclear;
	public Texture flevelClear;
	public bool enemyDead;
	public bool complete;
	public bool complete1;
	private int levelIndicator;
	private bool levelClearAd = true;

	void Start ()
	{
			complete = false;
		// LevelClear is reset each time a scene starts, while CurrentLevel is written here only if
		// it has never been saved.
		PlayerPrefs.SetInt ("LevelClear", 0);
			enemiesLeft = GameObject.FindGameObjectsWithTag ("Enemy").Length;
			count = 1;
			if (PlayerPrefs.HasKey ("CurrentLevel") == false) {
				PlayerPrefs.SetInt ("CurrentLevel", Application.loadedLevel);
			}
	
	}
	
	void Update ()
	{
			// Tested before the recount below, so the check uses the count from the previous frame
			// or from Start.
			if (enemiesLeft == 0) {
				enemyDead = true; 
				fpsController.enabled = false;
				fpsInputController.enabled = false;
				gunHandle.enabled = false;
				isHideCrossOver = true;
			}
			enemiesLeft = GameObject.FindGameObjectsWithTag ("Enemy").Length;
	
	}

	void OnGUI ()
	{
		if (enemyDead) {

			if (Application.loadedLevel == 1) {
				// OnGUI runs repeatedly, so Complete is scheduled again on every GUI event while
				// the screen is pending; the first call, after 0.9 seconds, sets the flag.
				Invoke ("Complete", 0.9f);
				PlayerPrefs.SetInt ("Level1", 1);
			} 
			if (Application.loadedLevel == 2) {
				Invoke ("Complete", 0.9f);
				PlayerPrefs.SetInt ("Level2", 1);
			} 
			if (Application.loadedLevel == 3) {
				Invoke ("Complete1", 0.9f);
				PlayerPrefs.SetInt ("Level3", 1);
				// Level 3 has its own flag and button style.
				if (complete1) {
					GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), flevelClear);
					if (GUI.Button (new Rect ((Screen.width) * 0.28f, (Screen.height) * 0.62f, (Screen.width) * 0.18f, (Screen.height) * 0.08f), string.Empty, guiSkin.customStyles [6])) {
						fpsController.enabled = true;
						fpsInputController.enabled = true;
						gunHandle.enabled = true;
						isHideCrossOver = false;
						PlayerPrefs.SetInt ("CurrentLevel", Application.loadedLevel+1);
						Debug.Log("Advance to level "+PlayerPrefs.GetInt ("CurrentLevel")+" from level "+Application.loadedLevel);
						Application.LoadLevel (Application.loadedLevel + 1);
			
					}
					if (GUI.Button (new Rect ((Screen.width) * 0.55f, (Screen.height) * 0.62f, (Screen.width) * 0.18f, (Screen.height) * 0.08f), string.Empty, guiSkin.customStyles [1])) {
						Application.LoadLevel (0);
			
			
					}
					// Controls are re-enabled each time the screen is drawn, but Update turns them
					// off again while the enemy count stays zero.
					fpsController.enabled = true;
					fpsInputController.enabled = true;
					gunHandle.enabled = true;
					isHideCrossOver = false;
				}
			}
			if (Application.loadedLevel == 4) {
				Invoke ("Complete", 0.9f);
				PlayerPrefs.SetInt ("Level4", 1);
			} 
			if (levelClearAd == true)
				levelClearAd = false;

			if (complete) {
				GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), flevelClear);
				if (GUI.Button (new Rect ((Screen.width) * 0.28f, (Screen.height) * 0.62f, (Screen.width) * 0.18f, (Screen.height) * 0.08f), string.Empty, guiSkin.customStyles [0])) {
					fpsController.enabled = true;
					fpsInputController.enabled = true;
					gunHandle.enabled = true;
					isHideCrossOver = false;
					// Saves the next level index before loading it: clearing scene 2 stores 3 and
					// loads scene 3.
					PlayerPrefs.SetInt ("CurrentLevel", Application.loadedLevel+1);
					Debug.Log("Advance to level "+PlayerPrefs.GetInt ("CurrentLevel")+" from level "+Application.loadedLevel);
					Application.LoadLevel (Application.loadedLevel + 1);
		
				}
				if (GUI.Button (new Rect ((Screen.width) * 0.55f, (Screen.height) * 0.62f, (Screen.width) * 0.18f, (Screen.height) * 0.08f), string.Empty, guiSkin.customStyles [1])) {
					Application.LoadLevel (0);
		
		
				}
				fpsController.enabled = true;
				fpsInputController.enabled = true;
				gunHandle.enabled = true;
				isHideCrossOver = false;
			}

		}
		
	}

	void Complete ()
	{

		complete = true;
	}

	void Complete1 ()
	{	
		complete1 = true;
	}
		
}
