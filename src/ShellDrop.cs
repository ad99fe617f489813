/*
 * Plays a random impact clip and spawns a short-lived particle effect each time the object
 * collides, with clip pitch following the game's time scale. Sound works only if Start found an
 * AudioSource and clips were assigned; otherwise audiosource stays null and every sound step is
 * skipped.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ShellDrop : MonoBehaviour
{
	private AudioSource audiosource;
	public GameObject ParticleHit;
	public AudioClip[] Sounds;
	// Use this for initialization
	void Start ()
	{
		if(audio != null && Sounds != null && Sounds.Length > 0)
		{
			audiosource = audio;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(audiosource != null && Sounds != null && Sounds.Length > 0)
		{
			audiosource.pitch = Time.timeScale;
			// Pitch follows time scale, so slow motion deepens the sound, but never below 0.5: a
			// timeScale of 0.2 still plays at 0.5.
			if(audiosource.pitch < 0.5f) audiosource.pitch = 0.5f;
		}
	}

	void OnCollisionEnter(Collision collision) 
	{
		if(audiosource != null && Sounds != null && Sounds.Length > 0)
		{
			audiosource.PlayOneShot(Sounds[Random.Range(0,Sounds.Length)]);
		}
		if(ParticleHit)
		{
			GameObject expl = (GameObject)Instantiate(ParticleHit, transform.position, transform.rotation); Destroy(expl, 3f);	
		}
	}

}
