/*
 * Handles a bullet striking a body part of a character whose root has a StatusSniper. A part
 * tagged Enemy takes 35 damage with a random push and sets the AllheadShots pref to 1. A part
 * tagged head kills the character outright, plays the headshot sound and display, counts the
 * headshot and adds headShotCash to both cash totals. Every hit then plays hit audio and runs the
 * base handling.
 */
using UnityEngine;

public class Hit_Body : AS_BulletHiter {
	private int headshotStartFrameCount;
	private bool headshotDisplayTex;
	private int headshotMaxFrameCount=120;

	public override void OnHit(RaycastHit hit, AS_Bullet bullet){
		
		if(RootObject.GetComponent<StatusSniper>())
		{
		if (gameObject.tag == "Enemy") {
			// Random.Range with ints excludes the upper bound, so the force scale runs from 50 to
			// 149 and the last argument is 0 or 1.
			RootObject.GetComponent<StatusSniper> ().ApplyDamage (35, bullet.transform.forward * Random.Range (50, 150), Random.Range (0, 2));
			PlayerPrefs.SetInt ("AllheadShots", 1);
			GameObject.Find("GUIManager").GetComponent<HeadShotDisplay>().displayShot(1);
		}
		else
		if (gameObject.tag == "head") {
			headshotStartFrameCount=Time.frameCount;
			RootObject.GetComponent<StatusSniper>().Dead(0);
			GameObject.Find("GUIManager").GetComponent<HeadShotDisplay>().displayShot(0);
			GameObject.Find("CameraShifter").GetComponent<HeadShot>().playHeadShotAudio();
			PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash") + transform.root.gameObject.GetComponent<StatusSniper>().headShotCash);
			PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash") + transform.root.gameObject.GetComponent<StatusSniper>().headShotCash);
			PlayerPrefs.SetInt("HeadShots",PlayerPrefs.GetInt("HeadShots") + 1);
			// Sets 2 only when the value is not already 1, so a head shot never overwrites the 1
			// left by a body shot.
			if (PlayerPrefs.GetInt ("AllheadShots") != 1) {
				PlayerPrefs.SetInt ("AllheadShots", 2);
			}
		}
		}
		AddAudio(hit.point);
		base.OnHit(hit, bullet);
	}
}
