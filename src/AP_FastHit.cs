/*
 * Action-camera preset in which the camera stays put at firing and starts following with mild slow
 * motion on first detection. On target detection it lets go of the bullet and frames the detected
 * point; on the hit it follows again with brief, stronger slow motion. Each override returns
 * without calling base when ActionCam is missing, and otherwise calls base after adjusting the
 * camera.
 */
using UnityEngine;

public class AP_FastHit : AS_ActionPreset
{
	public override void Shoot(GameObject bullet)
	{	if (!ActionCam)
			return; 	

		ActionCam.InAction	 = false;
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
			ActionCam.Slowmotion (0.5f, 10);
		}
		
		
		base.FirstDetected (bullet, target, point);
	}
	
	public override void TargetDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		if (!ActionCam)
			return; 	

		if (!ActionCam.HitTarget)
		{

			// Clears the tracked objects and aims at the detection point instead.
			ActionCam.ObjectFollowing = null;
			ActionCam.ObjectLookAt = null;

			ActionCam.SetLookAtPosition(point);
			ActionCam.SetPosition (point + bullet.transform.right - bullet.transform.forward * 2);


			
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
			ActionCam.ObjectFollowing = null;
			ActionCam.ObjectLookAt = null;
			ActionCam.ActionBullet(3);
			ActionCam.SlowmotionNow (0.2f, 3);
		}

		base.TargetHited (bullet, target, point);
	}
}
