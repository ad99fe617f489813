/*
 * Cuts to a slow-motion view of the target as soon as the bullet is detected near it, then deepens
 * the slowdown on impact. TargetDetected sets locked when it takes the idle camera, and Shoot
 * clears it. On the hit, a camera still in action stays where it is if locked and is moved in
 * front of the target otherwise. An idle camera is moved to the bullet's position, pushed 5 units
 * along the target's forward axis.
 */
using UnityEngine;

public class AP_HitSlowPreset : AS_ActionPreset {
	
	/// <summary>
	/// Tells TargetHited that the camera was already placed during the current shot.
	/// </summary>
	bool locked;
	
	public override void FirstDetected(GameObject target, GameObject bullet, AS_BulletHiter hiter){
		if(!ActionCam){
			return;	
		}

		if(!ActionCam.InAction){
			ActionCam.ObjectTarget = target;
		}
		
		base.FirstDetected(target, bullet, hiter);
	}
	
	public override void Shoot(GameObject bullet){
		if(!ActionCam){
			return;	
		}

		locked=false;
		
		base.Shoot(bullet);
	}
	
	public override void TargetDetected(GameObject target, GameObject bullet, AS_BulletHiter hiter){
		if(!ActionCam){
			return;	
		}
		
		if(!ActionCam.InAction){
			ActionCam.ObjectTarget = target;
			ActionCam.transform.LookAt(bullet.transform.position);
			ActionCam.transform.position = hiter.PositionFocusOffset+target.transform.position + target.transform.forward*5;
			ActionCam.transform.position = TerrainFloor(ActionCam.transform.position);
			ActionCam.Slowmotion(.1f,.05f);
			ActionCam.ActionBullet(1f);
			locked=true;
		}
		
		base.TargetDetected(target,bullet,hiter);
	}
	
	public override void TargetHited(GameObject target, GameObject bullet, AS_BulletHiter hiter){
		if(!ActionCam){
			return;	
		}
		
		ActionCam.ObjectTarget = target;
		
		// Both branches apply the same ActionBullet and Slowmotion values and differ only in where
		// the camera is placed.
		if(ActionCam.InAction){
			ActionCam.ActionBullet(1.2f);
			ActionCam.Slowmotion(.01f,.034f);

			if(!locked){
				ActionCam.transform.LookAt(bullet.transform.position);
				ActionCam.transform.position = hiter.PositionFocusOffset+target.transform.position+target.transform.forward*5;
				ActionCam.transform.position = TerrainFloor(ActionCam.transform.position);
			}
		}else{
			ActionCam.transform.LookAt(target.transform.position);
			ActionCam.transform.position = bullet.transform.position+target.transform.forward*5;
			ActionCam.transform.position = TerrainFloor(ActionCam.transform.position);
			
			ActionCam.ActionBullet(1.2f);
			ActionCam.Slowmotion(.01f,.034f);
		}
		
		base.TargetHited(target, bullet, hiter);
	}
}
