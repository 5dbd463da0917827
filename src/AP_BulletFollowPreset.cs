/*
 * Drives an action camera through one bullet's flight: at firing it sits just behind the bullet,
 * on first detection it follows it with slow motion, on target detection it slows further and
 * pulls in, and on the hit it turns to the target. Every override changes the shared ActionCam
 * before calling base, and returns without calling base when ActionCam is missing.
 */
using UnityEngine;


public class AP_BulletFollowPreset : AS_ActionPreset
{
	public override void Shoot(GameObject bullet)
	{
		if (!ActionCam)
			return;
		
		ActionCam.InAction		= false;
		ActionCam.ObjectLookAt	= bullet;
		ActionCam.ObjectFollowing = bullet;
		ActionCam.SetPosition(bullet.transform.position - bullet.transform.forward);
		
		base.Shoot (bullet);
	}
	public override void FirstDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		if (!ActionCam)
			return; 	

		// Shoot clears InAction, so this framing applies after each new shot unless the camera is
		// already in action.
		if (!ActionCam.InAction)
		{
			ActionCam.ObjectLookAt	= bullet.gameObject;
			ActionCam.ObjectFollowing  = bullet.gameObject;
			ActionCam.Follow = true;
			ActionCam.SetPosition(bullet.transform.position + bullet.transform.right  - bullet.transform.forward * 2);
			ActionCam.ActionBullet(10);
			ActionCam.SlowmotionNow (0.1f, 10);
		}

		
		
		base.FirstDetected (bullet, target, point);
	}
	
	public override void TargetDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		if (!ActionCam)
			return; 	

		if (!ActionCam.HitTarget)
		{
			
			ActionCam.ObjectLookAt	= bullet.gameObject;
			ActionCam.ObjectFollowing  = bullet.gameObject;
			ActionCam.ActionBullet (10);
			ActionCam.SlowmotionNow(0.01f, 10);
			ActionCam.Follow = true;
			// Offsets by the negative of Length minus one; for example, Length 5 gives -4.
			ActionCam.LengthOffset = -(ActionCam.Length - 1);
			ActionCam.SetPosition (bullet.transform.position + bullet.transform.right - bullet.transform.forward,
			                       ActionCam.Detected);

		}
		
		base.TargetDetected (bullet, target, point);
		
	
	}
	
	public override void TargetHited(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		
		if (!ActionCam)
			return; 	

		ActionCam.Follow = false;
		ActionCam.ObjectFollowing = target.gameObject;
		ActionCam.ObjectLookAt = target.gameObject;
		ActionCam.ActionBullet(3);
		ActionCam.Slowmotion (0.05f, 3.2f);
		ActionCam.SetPosition (point + bullet.transform.right * 2, ActionCam.Detected);
		
		base.TargetHited (bullet, target, point);
	}
}
