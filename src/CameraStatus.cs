/*
 * Starts in the patrol camera. On the first key or touch it switches to the main and gun cameras,
 * turns the radar off and shows the crosshair through static flags. Nothing here switches back, so
 * later input just reapplies the same state.
 */
using UnityEngine;

public class CameraStatus : MonoBehaviour {
	public GameObject patrolingCamera; //RANODM PATROL CAM PLACES
	public GameObject mainCamra; //MAIN CAM
	public GameObject gunViewCamra; //GUN CAM
	public GameObject gun; //THE GUN
	bool changeCamera = false; 
	bool firstLook;	//IS IT FIRST TOUCH
	bool enemyActive;	//IS ENEMY ACTIVE
	bool loopCamera;	//INFINITE PATROLING
	public static bool isCrosshair;
	public static bool isHealthStop;  //IF GAME IS PAUSED ON THIS CAMERA
	public static bool isReadarActive; 
	/// <summary>
	/// Because these flags are static, all instances share one value. Only isReadarActive is reset
	/// in Start.
	/// </summary>
	public static bool isScreenTouchr = false;
	bool isCamraActiveReload = true;  //CAM BLOCKED STATUS DURING FIRE & ETC
	bool isCamraActiveHitDown = true;
	bool isCamraActiveFire = true;
	
	void Start () {
		isReadarActive = true;  //READAR FOR ENEMIES
		patrolingCamera.SetActive (true);
		mainCamra.SetActive (false);
		gunViewCamra.SetActive (false);
	}
	
	void Update () {
		if (Input.anyKeyDown == true) { //ANY TOUCH TO ADJUST THE CAMERA AND FIRE
			firstLook = true;
			isReadarActive = false;
			isScreenTouchr = true;
			patrolingCamera.SetActive (false);
			mainCamra.SetActive (true);
			gunViewCamra.SetActive (true);
			isCrosshair = true; 
			}
		}
	}
