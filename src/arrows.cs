/*
 * Arcing projectile that flies from its spawn point to targetPos or, when beam is non-zero, splits
 * into beam child arrows spread along x. FlightNow is the entry point, to be called after
 * targetPos, damage and tag are set. A single arrow runs the same ballistic arc as ThrowSimulation
 * but always lands at height 1. Subclasses hook in through ReSetTarget, OnStopFlight,
 * OnCollisionGround and DestroyArrow.
 */
using UnityEngine;
using System.Collections;

public class arrows : BasicBullet
{
	public int beam;
	public Vector3 targetPos;
	public float firingAngle = 45.0f;
	public float gravity = 9.8f;
	public Vector3 firePos = Vector3.zero;
	public bool ShootByRanger = true;
	protected bool _DestroyOnStop = true;
	public GameObject ex;
	public SpriteRenderer show;
	public Animator ani;
	protected bool exPosOnGround;
	protected float groundPosY;
	private bool stopMove;
	public float AniSpeed = 1;
	Vector3 originPos;
	Vector3 tar;

	public CircleCollider2D collide;
	// Use this for initialization
	void Start()
	{
		collide = GetComponent<CircleCollider2D>();
	}

	private bool _haveAni;

	/// <summary>
	/// originPos is taken at enable, so the arc starts from the spawn position plus firePos. The
	/// collider is turned back on here because OnCollisionGround turns it off.
	/// </summary>
	protected override void OnEnable()
	{
		originPos = tran.position;
		if (beam == 0 && collide)
			collide.enabled = true;
		if (ani)
		{
			_haveAni = true;
			ani.enabled = true;
		}
		else
			_haveAni = false;
	}
	public void FlightNow()
	{
		ReSetTarget();
		int T = 0;
		float plus = 0;
		// Example: with beam 3 and the target to the right, the children made from ex aim at x,
		// then about x+1.5, then about x+3, each gap a random 1.2 to 1.8. The parent goes back to
		// the pool once they are launched.
		if (beam != 0)
		{
			for (; T < beam; T++)
			{
				GameObject g = ObjectPoolManager.CreatePooled(ex, tran.position, Quaternion.identity);
				arrows arrow = g.GetComponent<arrows>();
				arrow.lifeTime = 999;
				arrow.damage = damage;
				arrow.tag = tag;
				arrow.isPool = true;
				Vector3 tar = new Vector3(targetPos.x + plus, targetPos.y, targetPos.z);
				arrow.targetPos = tar;
				arrow.FlightNow();
				if (targetPos.x > tran.position.x)
					plus += Random.Range(1.2f, 1.8f);
				else
					plus -= Random.Range(1.2f, 1.8f);

			}
			ObjectPoolManager.DestroyPooled(gameObject);
		}
		else
		{
			// The landing height is 1 whatever targetPos.y holds.
			tar = new Vector3(targetPos.x, 1, targetPos.z);
			StartCoroutine(SimulateProjectile());
		}
	}

	virtual protected void ReSetTarget()
	{

	}

	virtual protected void OnDesBullet(InforUnitBar info)
	{
		DestroyArrow(info);
	}

	virtual protected void DestroyArrow(InforUnitBar info)
	{
		// Ranger shots deal half to AntiRanger targets.
		if (info.Properties.AntiRanger && ShootByRanger)
			MathP.PhysicRangeDamage(damage / 2, info);
		else
			MathP.PhysicRangeDamage(damage, info);
		// The explosion sits half a unit below the arrow, or at groundPosY when exPosOnGround is
		// set.
		Vector3 exPos = Vector3.zero;
		if (!exPosOnGround)
			exPos = new Vector3(tran.position.x, tran.position.y - 0.5f, tran.position.z);
		else
			exPos = new Vector3(tran.position.x, groundPosY, tran.position.z);
		Quaternion _locaQuaternion = info.transform.rotation;
		_locaQuaternion *= Quaternion.Euler(0, 180, 0);
		ObjectPoolManager.CreatePooled(ex, exPos, _locaQuaternion);
		ObjectPoolManager.DestroyPooled(gameObject);
	}

	IEnumerator SimulateProjectile()
	{
		// Move projectile to the position of throwing object + add some offset if needed.

		tran.position = originPos + firePos;

		// Calculate distance to target
		float target_Distance = Vector3.Distance(tran.position, tar);

		// Calculate the velocity needed to throw the object to the target at specified angle.
		float projectile_Velocity = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);

		// Extract the X  Y componenent of the velocity
		float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
		float Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);

		// Calculate flight time.
		float flightDuration = target_Distance / Vx;
		if (_haveAni)
		{
			// Longer flights play the animation faster, scaled by AniSpeed.
			ani.speed = flightDuration * AniSpeed;
		}
		// Rotate projectile to face the target.
		tran.rotation = Quaternion.LookRotation(tar - tran.position);

		float elapse_time = 0;

		while (elapse_time < flightDuration)
		{
			// Stopping early still runs OnStopFlight and the delayed pool return.
			if (stopMove)
				break;
			tran.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime, Vx * Time.deltaTime);
			elapse_time += Time.deltaTime;

			yield return null;
		}
		if (_haveAni)
			ani.enabled = false;
		OnStopFlight();
		// An arrow that hit nothing returns to the pool two seconds after landing, unless a
		// subclass clears _DestroyOnStop.
		if (_DestroyOnStop)
			ObjectPoolManager.DestroyPooled(gameObject, 2);
	}

	virtual protected void OnStopFlight()
	{

	}

	/// <summary>
	/// A landed arrow stops colliding with units.
	/// </summary>
	virtual protected void OnCollisionGround()
	{
		if (beam == 0 && collide)
			collide.enabled = false;
	}
}
