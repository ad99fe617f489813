/*
 * Plays clip1 once while the static attack flag is false, then switches the same source to looping
 * music once the flag turns true. Each bool lets its branch run only one time.
 */
using UnityEngine;

public class AudioEffects : MonoBehaviour
{
	bool oneTime;
	public AudioClip clip1;
	public AudioClip music;
	bool oneTime2;

	// Use this for initialization
	void Start ()
	{
		oneTime = true;
		oneTime2 = true;
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	if(FPSInputController.attack==false && oneTime){
			audio.clip = clip1;
			audio.Play ();
			oneTime = false;
		}

	if(FPSInputController.attack==true && oneTime2){
			audio.clip = music;
			audio.loop = true;
			audio.Play ();
			oneTime2 = false;
		}
	}
}
