/*
 * Drives an action camera through one bullet's flight: it rides behind the bullet on first
 * detection, turns to the target on target detection, and frames the impact on the hit. The locked
 * flag picks between two branches in the later callbacks: keep following the bullet, or jump to a
 * fixed spot in front of the target. Shoot clears locked, and TargetHited nulls ObjectFollowing,
 * so a new shot starts unlocked. Each callback returns early without a camera and otherwise ends
 * by calling the base method.
 */
using UnityEngine;

public class AP_BulletFollowPreset : AS_ActionPreset {
	
	/// <summary>
	/// True while the camera follows this preset's bullet; set only by FirstDetected, and only when
	/// the camera was not already in action.
	/// </summary>
	bool locked;
	
	public override void FirstDetected(GameObject target, GameObject bullet, AS_BulletHiter hiter){
		if(!ActionCam){
			return;	
		}
		
		locked=false;
		if(!ActionCam.InAction){
			ActionCam.ObjectTarget = bullet;
			ActionCam.ObjectFollowing = bullet;
			
			// Puts the follow point diagonally up and to the bullet's right; e.g. right (1,0,0)
			// and up (0,1,0) give an offset of (2,2,0).
			ActionCam.PositionOffset = (bullet.transform.right+bullet.transform.up)*2;
			
			ActionCam.transform.LookAt(bullet.transform.position);
			// Places the camera 5 units behind the bullet along its flight direction.
			ActionCam.transform.position = bullet.transform.position - bullet.transform.forward*5;
			
			ActionCam.ActionBullet(1f);
			ActionCam.Slowmotion(.3f,.5f);
			ActionCam.FollowingReduceMult=30;
			ActionCam.FollowingMult=20;
			locked=true;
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
		
		if(locked && ActionCam.ObjectFollowing!=null){
			ActionCam.ObjectTarget = target;
			ActionCam.FollowingReduceMult=80;
			ActionCam.FollowingMult=100;
			ActionCam.Slowmotion(.3f,.2f);
			ActionCam.ActionBullet(2f);
		}
	
		// This is the exact negation of the check above, so each call takes one branch: when not
		// following, the camera goes 5 units ahead of the target along its forward axis, plus the
		// hitter's focus offset.
		if(!locked ||ActionCam.ObjectFollowing==null){
			
			ActionCam.ObjectTarget = target;
			ActionCam.transform.LookAt(bullet.transform.position);
			ActionCam.transform.position = hiter.PositionFocusOffset+target.transform.position + target.transform.forward*5;
			ActionCam.transform.position = TerrainFloor(ActionCam.transform.position);
			
			ActionCam.Slowmotion(.1f,.05f);
			ActionCam.ActionBullet(2f);
		}

		base.TargetDetected(target, bullet, hiter);
	}
	
	public override void TargetHited(GameObject target, GameObject bullet, AS_BulletHiter hiter){
		if(!ActionCam){
			return;	
		}
		
		ActionCam.ObjectTarget = target;
		
		if(locked && ActionCam.ObjectFollowing!=null){
			ActionCam.ActionBullet(.2f);
			ActionCam.Slowmotion(.1f,.2f);
		}
		
		if(!locked || ActionCam.ObjectFollowing==null){
			ActionCam.transform.LookAt(target.transform.position);
			ActionCam.transform.position = bullet.transform.position+target.transform.forward*5;
			ActionCam.transform.position = TerrainFloor(ActionCam.transform.position);
			
			ActionCam.ActionBullet(1.2f);
			ActionCam.Slowmotion(.01f,.034f);
		}

		// Clearing the followed object sends later callbacks down the non-following branch until
		// FirstDetected assigns a new bullet.
		ActionCam.ObjectFollowing=null;
		
		base.TargetHited(target, bullet, hiter);
	}
}
