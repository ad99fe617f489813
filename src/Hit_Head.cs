/*
 * Deals 10000 damage with a small random push, scaled 0 to 19, to a root StatusSniper, then plays
 * hit audio.
 */
using UnityEngine;

public class Hit_Head : AS_BulletHiter {

	public override void OnHit(RaycastHit hit, AS_Bullet bullet){
			if(RootObject.GetComponent<StatusSniper>()){
				RootObject.GetComponent<StatusSniper>().ApplyDamage(10000, bullet.transform.forward*Random.Range(0,20),2);
			}
			AddAudio(hit.point);
			base.OnHit(hit, bullet);
	}
}
