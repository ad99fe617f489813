/*
 * Turns a projectile collision into an explosion that is removed after three seconds, hiding the
 * bullet object instead of destroying it.
 */
using UnityEngine;

public class EnemyRocketBullet : MonoBehaviour {
	public Transform bullet;
	public GameObject prefebExplosion;
	public AudioClip HeliRocketFireSound;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnCollisionEnter(Collision collision){
		
		if(collision.gameObject.tag == "Player"){
			
			bullet.gameObject.SetActive(false);
			GameObject explosion = Instantiate(prefebExplosion, transform.position, transform.rotation) as GameObject;
			
			Destroy(explosion, 3.0f);
			
			// The sound plays only on a Player hit, and only when the stored setting is exactly
			// the string "True".
			if(PlayerPrefs.GetString("SoundOn") == "True"){
				AudioSource.PlayClipAtPoint(HeliRocketFireSound, transform.position);
			}
		
			
		}
		
		
		else if(collision.gameObject.tag == "Terrain" || collision.gameObject.tag == "Untagged"){
			
			bullet.gameObject.SetActive(false);
			GameObject explosion = Instantiate(prefebExplosion, transform.position, transform.rotation) as GameObject;
			Destroy(explosion, 3.0f);
		}
		
		
	}
}
