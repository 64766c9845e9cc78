using UnityEngine;

/// <summary>
/// The gun that PlayerController drives: it turns to the aim point and, while the trigger is held,
/// fires a Projectile from the muzzle every msBetweenShots.
/// </summary>
public class GunController : MonoBehaviour
{
    public Transform muzzle;
    public Projectile projectile;
    public float msBetweenShots = 100;
    public float muzzleVelocity = 35;
    float nextShotTime;

    public void Aim(Vector3 aimPoint)
    {
        muzzle.LookAt(aimPoint);
    }

    public void OnTriggerHold()
    {
        if (Time.time < nextShotTime) return;
        nextShotTime = Time.time + msBetweenShots / 1000;
        Projectile newProjectile = Instantiate(projectile, muzzle.position, muzzle.rotation);
        newProjectile.SetSpeed(muzzleVelocity, 0, msBetweenShots, newProjectile.可穿过敌人的数量);
    }
}
