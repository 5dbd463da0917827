/*
 * Action-camera preset in which firing resets InAction and Follow, and first detection starts
 * following with slow motion at 0.1. Target detection follows the target while looking at the
 * bullet, and the hit clears both object targets. Every override returns before base when
 * ActionCam is missing.
 */
using UnityEngine;

public class AP_SlowHitPreset : AS_ActionPreset
{
	public override void Shoot(GameObject bullet)
	{	if (!ActionCam)
			return; 	

		ActionCam.InAction		= false;
		ActionCam.Follow = false;

		base.Shoot (bullet);
	}
	
	public override void FirstDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{	if (!ActionCam)
			return; 	

		if (!ActionCam.InAction)
		{
			ActionCam.Follow = true;
			ActionCam.SetPosition(bullet.transform.position + bullet.transform.right  - bullet.transform.forward * 2);
			ActionCam.Slowmotion (0.1f, 10);
		}
		
		
		base.FirstDetected (bullet, target, point);
	}
	
	public override void TargetDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		if (!ActionCam)
			return; 	

		if (!ActionCam.HitTarget)
		{

			ActionCam.ObjectFollowing = target.gameObject;
			ActionCam.ObjectLookAt = bullet.gameObject;
			ActionCam.SlowmotionNow(0.08f, 3);
			// Places the camera past the impact point, two units to the bullet's right and two
			// further along its travel, so it looks back at the incoming bullet.
			ActionCam.SetPosition(point + bullet.transform.right * 2 + bullet.transform.forward * 2);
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
			ActionCam.ObjectFollowing = null;
			ActionCam.ObjectLookAt = null;
			ActionCam.ActionBullet(3);
			ActionCam.SlowmotionNow (0.1f, 3);
		}
		
		base.TargetHited (bullet, target, point);
	}
}
