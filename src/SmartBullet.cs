/*
 * Bullet that flies straight toward a point. Call Enable after setting Target: it faces the point
 * with a random whole-degree tilt from -7 to 6, and Update moves it forward. On hit it deals
 * physical or magic damage, halved for AntiRanger targets of ranger shots, then returns to the
 * pool.
 */
using UnityEngine;

public class SmartBullet : BasicBullet
{
	public Vector2 Target{ get; set; }

	protected bool DamageMagic;
	protected bool ShootByRanger;
	protected bool allowMove;
	private Vector3 target;
	public void Enable()
	{
		target = new Vector3(Target.x, Target.y, tran.position.z);
		tran.LookAt(target);
		tran.Rotate(new Vector3(Random.Range(-7, 7), 0, 0));
		allowMove = true;
	}

	/// <summary>
	/// A bullet reused from the pool stays still until Enable runs again.
	/// </summary>
	protected virtual void OnDisable()
	{
		allowMove = false;
		Target = Vector2.zero;
	}

	protected override void Update()
	{
		if (allowMove)
			tran.position += tran.forward * bulletSpeed * Time.deltaTime;
	}
			
	protected virtual void OnDesBullet(InforUnitBar health)
	{	
		if (health.Properties.AntiRanger && ShootByRanger)
		{
			if (!DamageMagic)
				MathP.PhysicRangeDamage(damage / 2, health);
			else
				MathP.MagicDamage(damage / 2, health);
		}
		else
		{
			if (!DamageMagic)
				MathP.PhysicRangeDamage(damage, health);
			else
				MathP.MagicDamage(damage, health);
		}
		ObjectPoolManager.DestroyPooled(gameObject);
	
	}
}
