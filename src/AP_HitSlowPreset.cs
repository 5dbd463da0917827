/*
 * Action-camera preset that keeps the camera still at firing and follows the bullet at half-speed
 * slow motion once it is first detected. It tracks the bullet closely with a sharper slowdown when
 * a target is detected, and drops its object targets at the hit. Each override skips base entirely
 * when ActionCam is missing, and the detection and hit steps run only while HitTarget is false.
 */
using UnityEngine;

public class AP_HitSlowPreset : AS_ActionPreset
{
	public override void Shoot(GameObject bullet)
	{
		if (!ActionCam)
			return;
		
		ActionCam.InAction		= false;
		ActionCam.Follow = false;
		
		base.Shoot (bullet);
	}
	public override void FirstDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		if (!ActionCam)
			return; 	

		if (!ActionCam.InAction)
		{
			ActionCam.Follow = true;
			// Offset: one unit to the bullet's right and two units behind it.
			ActionCam.SetPosition(bullet.transform.position + bullet.transform.right  - bullet.transform.forward * 2);
			ActionCam.Slowmotion (0.5f, 10);
		}

		
		
		base.FirstDetected (bullet, target, point);
	}
	
	public override void TargetDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{	if (!ActionCam)
			return; 	

		if (!ActionCam.HitTarget)
		{
	
			ActionCam.ObjectFollowing  = bullet.gameObject;
			ActionCam.ObjectLookAt = bullet.gameObject;
			ActionCam.SlowmotionNow(0.08f, 3);
			ActionCam.SetPosition(bullet.transform.position + bullet.transform.right - bullet.transform.forward * 2);
			ActionCam.ActionBullet (10);
		}
		
		base.TargetDetected (bullet, target, point);
	}
	
	public override void TargetHited(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		if (!ActionCam)
			return; 	

		if (!ActionCam.HitTarget)
		{

			ActionCam.Follow = true;
			ActionCam.ObjectFollowing  = null;
			ActionCam.ObjectLookAt = null;
			ActionCam.ActionBullet(3);
			ActionCam.SlowmotionNow (0.1f, 3);
		}

		base.TargetHited (bullet, target, point);
	}
}
