/*
 * Keeps level progress and supply counts in PlayerPrefs and draws the main menu. Start seeds the
 * defaults on the first run. Update unlocks each later level by writing 1 once the levels before
 * it hold 2. OnGUI adds packs on click and shows a button for each level whose value is above 0,
 * loading the scene with that build index.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// The FirstTime key makes the seeding happen only once, so packs and progress saved later
		// aren't reset on each menu load. A new player starts with 10 health packs, 100 ammo packs
		// and levels 1 to 3 open.
		if(!PlayerPrefs.HasKey("FirstTime"))
		{

			PlayerPrefs.SetInt("FirstTime",1);
			PlayerPrefs.SetInt("HealthPacks",10);
			PlayerPrefs.SetInt("AmmoPacks",100);

			PlayerPrefs.SetInt("Level1",1);
			PlayerPrefs.SetInt("Level2",1);
			PlayerPrefs.SetInt("Level3",1);

		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Missing keys read as 0. Example: levels 1, 2 and 3 all at 2 with Level4 at 0 set Level4
		// to 1; the != 2 check keeps a finished level from being set back to 1. From level 5 on,
		// each level needs only the one before it at 2.
		if(PlayerPrefs.GetInt("Level1")==2 && PlayerPrefs.GetInt("Level2")==2 && PlayerPrefs.GetInt("Level3")==2 && PlayerPrefs.GetInt("Level4")!=2)
		{
			PlayerPrefs.SetInt("Level4",1);
		}
		
		if(PlayerPrefs.GetInt("Level4")==2 && PlayerPrefs.GetInt("Level5")!=2)
		{
			PlayerPrefs.SetInt("Level5",1);
		}
		if(PlayerPrefs.GetInt("Level5")==2 && PlayerPrefs.GetInt("Level6")!=2)
		{
			PlayerPrefs.SetInt("Level6",1);
		}

		if(PlayerPrefs.GetInt("Level6")==2 && PlayerPrefs.GetInt("Level7")!=2)
		{
			PlayerPrefs.SetInt("Level7",1);
		}
			

		if(PlayerPrefs.GetInt("Level7")==2 && PlayerPrefs.GetInt("Level8")!=2)
		{
			PlayerPrefs.SetInt("Level8",1);
		}

		if(PlayerPrefs.GetInt("Level8")==2 && PlayerPrefs.GetInt("Level9")!=2)
		{
			PlayerPrefs.SetInt("Level9",1);
		}
		if(PlayerPrefs.GetInt("Level9")==2&& PlayerPrefs.GetInt("Level10")!=2)
		{
			PlayerPrefs.SetInt("Level10",1);
		}
	}

	void OnGUI()
	{

		// Each click adds 2 packs to the saved count right away, with no upper limit.
		if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.1f,Screen.width*0.2f,Screen.height*0.1f),"Health Packs"))
		{
PlayerPrefs.SetInt("HealthPacks",PlayerPrefs.GetInt("HealthPacks")+2);
		}

		if(GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.1f,Screen.width*0.2f,Screen.height*0.1f),"Ammo"))
		{
			PlayerPrefs.SetInt("AmmoPacks",PlayerPrefs.GetInt("AmmoPacks")+2);		}


		// Because && stops at the first false operand, GUI.Button is never called for a locked
		// level, so its button isn't drawn. LoadLevel takes a build index, so scene n in the build
		// list must be level n.
		if(PlayerPrefs.GetInt("Level1")>0 && GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.2f,Screen.width*0.2f,Screen.height*0.1f),"Level 1") && PlayerPrefs.GetInt("Level1")>0)
		{
			Application.LoadLevel(1);
		}

		if(PlayerPrefs.GetInt("Level2")>0 &&  GUI.Button(new Rect(Screen.width*0.25f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.1f),"Level 2") && PlayerPrefs.GetInt("Level2")>0)
		{
			Application.LoadLevel(2);
		}

		if(PlayerPrefs.GetInt("Level3")>0 && GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.3f,Screen.width*0.2f,Screen.height*0.1f),"Level 3") && PlayerPrefs.GetInt("Level3")>0)
		{
			Application.LoadLevel(3);
		}
		if(PlayerPrefs.GetInt("Level4")>0 &&  GUI.Button(new Rect(Screen.width*0.25f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.1f),"Level 4") && PlayerPrefs.GetInt("Level4")>0)
		{
			Application.LoadLevel(4);
		}		
		if(PlayerPrefs.GetInt("Level5")>0 && GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.45f,Screen.width*0.2f,Screen.height*0.1f),"Level 5") && PlayerPrefs.GetInt("Level5")>0)
		{
			Application.LoadLevel(5);
		}
		if(PlayerPrefs.GetInt("Level6")>0 &&   GUI.Button(new Rect(Screen.width*0.25f,Screen.height*0.5f,Screen.width*0.2f,Screen.height*0.1f),"Level 6") && PlayerPrefs.GetInt("Level6")>0)
		{
			Application.LoadLevel(6);
		}		
		if(PlayerPrefs.GetInt("Level7")>0 &&  GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.55f,Screen.width*0.2f,Screen.height*0.1f),"Level 7") && PlayerPrefs.GetInt("Level7")>0)
		{
			Application.LoadLevel(7);
		}
		if(PlayerPrefs.GetInt("Level8")>0 &&   GUI.Button(new Rect(Screen.width*0.25f,Screen.height*0.6f,Screen.width*0.2f,Screen.height*0.1f),"Level 8") && PlayerPrefs.GetInt("Level8")>0)
		{
			Application.LoadLevel(8);
		}
		if(PlayerPrefs.GetInt("Level9")>0 &&    GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.65f,Screen.width*0.2f,Screen.height*0.1f),"Level 9") && PlayerPrefs.GetInt("Level9")>0)
		{
			Application.LoadLevel(9);
		}
		if(PlayerPrefs.GetInt("Level10")>0 &&    GUI.Button(new Rect(Screen.width*0.25f,Screen.height*0.7f,Screen.width*0.2f,Screen.height*0.1f),"Level 10") && PlayerPrefs.GetInt("Level10")>0)
		{
			Application.LoadLevel(10);
		}
	}
}
