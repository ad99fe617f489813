/*
 * Plays the headshot, delayed boss headshot and one-time breathing sounds through the object's
 * AudioSource. Each sound plays only when a flag is set; Start loads that flag from the saved
 * "Sound" setting, and soundStatus can later overwrite it.
 */
using UnityEngine;

public class HeadShot : MonoBehaviour 
{
	public AudioClip headShot;//ヘッドショットサウンド
	public AudioClip headShotBoss;
	
	public AudioClip breathing;
	
    private bool oneTime;	//１回分の再生に使用する判定
	
	public bool soundOn;

	// Use this for initialization
	void Start () 
	{
		oneTime = true;
		
		//サウンドオンオフ状態のチェック
		if(PlayerPrefs.HasKey("Sound"))
		{
			if(PlayerPrefs.GetInt("Sound") == 1)
			{
				soundOn = true;	
			}else
			{
				soundOn = false;
			}
		}else
		{
			// A missing key is treated as sound on and saved, so later loads find it.
			PlayerPrefs.SetInt("Sound", 1);
			soundOn = true;
		}
	}
	
	//サウンドオンオフの更新
	public void soundStatus(bool currentStatus)
	{
		soundOn = currentStatus;
	}
	
	//呼吸音のオーサイド再生
	public void BreathingSound()
	{
		// oneTime never becomes true again, so breathing plays at most once per component.
		if(soundOn && oneTime == true)
		{
			audio.PlayOneShot(breathing);
			oneTime = false;
		}
	}
	
	//ヘッドショット音のオーサイド再生
	public void playHeadShotAudio()
	{
		if(soundOn)
		{
			audio.PlayOneShot(headShot);
		}
	}
	
	//ボス用のヘッドショット音のオーサイド再生
	public void PlayHeadShotBoss ()
	{
		Invoke("PlayAudio", 2);
	}
	
	//ボス用のヘッドショット音のオーサイド再生
	void PlayAudio ()
	{
		// soundOn is read when the delayed clip plays, not when it was requested.
		if(soundOn)
		{
			audio.PlayOneShot(headShotBoss);
		}		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
