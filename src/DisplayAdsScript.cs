/*
 * Draws five immediate-mode GUI buttons, each of which writes 1 under its own PlayerPrefs key when
 * clicked; nothing here reads or clears those keys.
 */
using UnityEngine;

public class DisplayAdsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
		
		
		// Sizes are fractions of the screen, so on a 1000×500 screen each button is 200×100
		// pixels; this one sits at the top-left corner.
		if(GUI.Button(new Rect(0,0,Screen.width*0.2f,Screen.height*0.2f),"Load")){
			PlayerPrefs.SetInt("Load", 1);
			
		}
		if(GUI.Button(new Rect(Screen.width*0.5f,0,Screen.width*0.2f,Screen.height*0.2f),"Pause")){
			
			PlayerPrefs.SetInt("Pause", 1);
			
		}
		
		if(GUI.Button(new Rect(0,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.2f),"Game Over")){
			
			PlayerPrefs.SetInt("GameOver", 1);
			
		}
		
		
		
		if(GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.2f),"Level Clear")){
			
			PlayerPrefs.SetInt("LevelClear", 1);
			
		}
		
		if(GUI.Button(new Rect(0,Screen.height*0.8f,Screen.width*0.2f,Screen.height*0.2f),"Reward Video")){
			PlayerPrefs.SetInt("RewardVideo", 1);
		}
		
		
		
	}
}
