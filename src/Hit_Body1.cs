/*
 * Swaps this object for its destroyed version on the second hit; each hit also deals 25 damage
 * when the root has a StatusSniper, and plays hit audio.
 */
using UnityEngine;

public class Hit_Body1 : AS_BulletHiter {
	public GameObject destroyed_car;
	int count = 0;

	void Start(){
		destroyed_car.SetActive(false);
	}
	
	public override void OnHit(RaycastHit hit, AS_Bullet bullet){		
		// count is checked before it is incremented, so the second hit is the one that sees 1.
		if(count == 1){
			gameObject.SetActive(false);
			destroyed_car.SetActive(true);
		}
		count ++;
		
		
		if (RootObject.GetComponent<StatusSniper> ()) {
			RootObject.GetComponent<StatusSniper> ().ApplyDamage (25, bullet.transform.forward * Random.Range (50, 150), Random.Range (0, 2));
		}

			AddAudio (hit.point);
			base.OnHit (hit, bullet);
	}
}
