/*
 * Plays the attached AudioSource at start only when the Sound preference equals 1.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		audio.Play();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
