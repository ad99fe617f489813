/*
 * On start, plays the boss headshot through CameraShifter and increments the saved BossKills.
 */
using UnityEngine;

public class playBossDeathClip : MonoBehaviour
{
	
	void Start ()
	{
		GameObject.Find ("CameraShifter").GetComponent<HeadShot> ().PlayHeadShotBoss ();
		PlayerPrefs.SetInt ("BossKills", (PlayerPrefs.GetInt ("BossKills") + 1));					

	}
	
	void Update ()
	{
	}
}
