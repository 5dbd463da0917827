// Stand-in for the sniper kit (AS_Bullet, AS_BulletHiter, AS_ActionPreset, the action camera AS_ActionCamera
// and GunHanddle): only the members the scripts in src/ call. The shot is a ray along the gun's forward;
// a camera is not rebuilt beyond the state the presets set and the slow motion they ask for.
using UnityEngine;

public class AS_Bullet : MonoBehaviour { }

public class AS_BulletHiter : MonoBehaviour
{
    /// <summary>The bullet ends where it hits.</summary>
    public virtual void OnHit(RaycastHit hit, AS_Bullet bullet) => Destroy(bullet.gameObject);
}

public class AS_ActionCamera : MonoBehaviour
{
    public bool InAction, HitTarget, Detected, Follow;
    public GameObject ObjectLookAt, ObjectFollowing;
    public float Length = 5, LengthOffset;
    public Vector3 LookAtPosition;
    float actionLeft, slowLeft;

    public void SetPosition(Vector3 position) => transform.position = position;
    public void SetPosition(Vector3 position, bool detected) => SetPosition(position);
    public void SetLookAtPosition(Vector3 point) => LookAtPosition = point;

    /// <summary>The camera stays on the action for that many real seconds.</summary>
    public void ActionBullet(float seconds) => actionLeft = seconds;

    /// <summary>Time runs at that scale for that many real seconds, then at 1 again.</summary>
    public void Slowmotion(float scale, float seconds)
    {
        Time.timeScale = scale;
        slowLeft = seconds;
    }
    public void SlowmotionNow(float scale, float seconds) => Slowmotion(scale, seconds);

    void Update()
    {
        if (slowLeft > 0 && (slowLeft -= Time.unscaledDeltaTime) <= 0) Time.timeScale = 1;
        if (actionLeft > 0 && (actionLeft -= Time.unscaledDeltaTime) <= 0) InAction = false;
    }
}

public class AS_ActionPreset : MonoBehaviour
{
    public AS_ActionCamera ActionCam;

    public virtual void Shoot(GameObject bullet)
    {
        if (ActionCam) ActionCam.HitTarget = ActionCam.Detected = false;
    }
    public virtual void FirstDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
    {
        if (ActionCam) ActionCam.InAction = true;
    }
    public virtual void TargetDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
    {
        if (ActionCam) ActionCam.Detected = true;
    }
    public virtual void TargetHited(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
    {
        if (ActionCam) ActionCam.HitTarget = true;
    }
}

public class GunHanddle : MonoBehaviour
{
    public bool Zooming;
    public int ZoomLevel;

    /// <summary>
    /// A bullet at the gun along its forward; the scene's preset follows it, and a body part that the
    /// line meets first takes the hit.
    /// </summary>
    public void Shoot()
    {
        var bullet = new GameObject("Bullet");
        bullet.transform.position = transform.position;
        bullet.transform.rotation = transform.rotation;
        AS_Bullet shot = bullet.AddComponent<AS_Bullet>();
        AS_ActionPreset preset = FindObjectOfType<AS_ActionPreset>();
        if (preset) preset.Shoot(bullet);
        AS_BulletHiter target = Physics.Raycast(transform.position, transform.forward, out RaycastHit hit)
            ? hit.collider.GetComponent<AS_BulletHiter>() : null;
        if (!target)
        {
            Destroy(bullet);
            return;
        }
        if (preset)
        {
            preset.FirstDetected(shot, target, hit.point);
            preset.TargetDetected(shot, target, hit.point);
            preset.TargetHited(shot, target, hit.point);
        }
        target.OnHit(hit, shot);
    }

    public void Zoom() => Zooming = !Zooming;
    public void ZoomAdjust(int step) => ZoomLevel += step;
}
