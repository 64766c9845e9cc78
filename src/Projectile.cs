/*
 * Moves a bullet along its local forward axis, bent sideways by its index in a spread, and
 * ray-casts ahead of each step so fast shots still register hits. SetSpeed sets the speed, the
 * sideways offset, a slowdown fraction and the number of hits the bullet survives. A hit on a
 * ScrEy deals damage, a hit on a ScrTr is ignored and not counted, and any other hit may spawn an
 * impact effect. The bullet is also destroyed when its lifetime ends or when it rises to a height
 * of 20.
 */
using ZendaNix;
using UnityEngine;

public class Projectile : MonoBehaviour
{
	public LayerMask collisionMask;
	float speed = 10;
	float lifetime = 3;
	float skinWidth = .1f;
    public int 可穿过敌人的数量 = 1;

    Vector3 diffV3;

    float 父亲的_射速;

    int 已穿透敌人数 = 0;

    float 速度递减值 = 0;

    public GameObject impactParticle;
    public GameObject impactParticle_低配;

    public GameObject projectileParticle;
    public GameObject muzzleParticle;



    void Start()
    {
		if (projectileParticle )
		{
			projectileParticle = Instantiate(projectileParticle, transform.position, transform.rotation);
			projectileParticle.transform.parent = transform;
		}
		Destroy(gameObject, lifetime);

		// Catches a collider already overlapping the spawn point, which the forward ray would miss
		// because it starts inside that collider.
		Collider[] initialCollisions = Physics.OverlapSphere(transform.position, .1f, collisionMask);
		if (initialCollisions.Length > 0)
		{
			OnHitObject(initialCollisions[0], transform.position);
		}
	}
    public void SetSpeed(float newSpeed, float c我是第几颗, float c父亲的_射速, int c可穿透数量)
    {
        可穿过敌人的数量 = c可穿透数量;
        // Worked example: index magnitude 2.5 falls into the >= 2 band and becomes 0.7, so the
        // bullet moves at 30% speed. Magnitudes below 1 are kept as they are, so 0.5 halves the
        // speed and index 0 keeps full speed.
        速度递减值 = Mathf.Abs(c我是第几颗);
        if (速度递减值 >= 3)
        {
            速度递减值 = 0.8f;
        }
        else if (速度递减值 >= 2)
        {
            速度递减值 = 0.7f;
        }
        else if (速度递减值 >= 1)
        {
            速度递减值 = 0.6f;
        }
        speed = newSpeed;
        // The index becomes a local x offset: index 1 gives the direction (1, 0, 1) normalized,
        // which is 45 degrees to the side.
        diffV3 = new Vector3(c我是第几颗, 0, 0);
                父亲的_射速 = c父亲的_射速;
    }

    private void Update()
    {
        float moveDistance = speed * Time.deltaTime * (1 - 速度递减值);
		// Checks collisions before moving, so the ray covers the step about to be taken plus
		// skinWidth.
		CheckCollisions(moveDistance);
        Vector3 diffV3_temp = (diffV3 + Vector3.forward).normalized;
        // Translate works in local space by default, which matches the TransformDirection used for
        // the ray in CheckCollisions.
        transform.Translate(diffV3_temp * moveDistance);

        if (transform.position.y >= 20)
        {
            Destroy(gameObject);
        }


    }

    void CheckCollisions(float moveDistance)
	{
		Ray ray = new Ray(transform.position, transform.TransformDirection((diffV3 + Vector3.forward).normalized));
		// QueryTriggerInteraction.Collide makes trigger colliders count as hits too.
		if (Physics.Raycast(ray, out var hit, moveDistance + skinWidth, collisionMask,QueryTriggerInteraction.Collide))
        {
			OnHitObject(hit.collider, hit.point);
		}
	}

	void OnHitObject(Collider c, Vector3 hitPoint)
	{
	

		if (DF.playerData.layer != 2)
		{
			// Picks a Tr第六Hit_ clip using the suffix from Utils.GetR(1, 6); no sound plays when
			// DF.playerData.layer is 2.
			AudioManager.Instance.PlayAudioEffect("Tr第六Hit_" + Utils.GetR(1, 6), 0.1f, 1f, "");
		}

		var enemy = c.GetComponent<ScrEy>();
		      if (enemy != null)
		{
			enemy.SetHp(3, 9, (int) DF.pDt.DataTrAtt[2], 1f, 1);
		}
		else
		{
			if (c.GetComponent<ScrTr>())
            {
				return;
            }

			GameObject tempImpactParticle = impactParticle_低配;
			
			// Uses impactParticle only when 父亲的_射速 is 4 or less and impactParticle_低配 is assigned;
			// otherwise keeps impactParticle_低配.
			if (父亲的_射速 <= 4 && impactParticle_低配)
			{

				tempImpactParticle = impactParticle;

			}
			
			// When DF.Eff_飙血特效 is off, nothing is spawned. Spawned effects are placed under
			// GameController's eff_6_Hit and destroyed after one second.
			if (DF.Eff_飙血特效)
			{
				GameObject newImpactParticle  = Instantiate(tempImpactParticle, hitPoint, transform.rotation);
				newImpactParticle.transform.SetParent(GameController.Instance.eff_6_Hit);
				Destroy(newImpactParticle, 1f);
			}
			
		}
		// Every hit that is not a ScrTr counts, walls included. With 可穿过敌人的数量 at 1 the first hit
		// destroys the bullet; with 3, it survives two hits.
		已穿透敌人数++;
		if (已穿透敌人数 >= 可穿过敌人的数量)
        {
			Destroy(gameObject);

		}
	}
}
