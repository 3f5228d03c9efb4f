/*
 * Bullet that moves along its local x axis at bulletSpeed each frame. PlayerBullet shots face
 * right, and EnemyBullet shots are turned 180 degrees about y. Flight sets the facing, then calls
 * the Enable hook. On a hit, the Des hook runs before the explosion and removal.
 */
using UnityEngine;

public class StraightAhead : BasicBullet
{
	public GameObject Exp;	
	public bool _ShootByRanger;
	public bool DamageMagic = true;
	protected bool _destroyOnhit = true;
	public bool _active{ get; set; }
	
	// Use this for initialization
	override protected void Awake()
	{
		base.Awake();
	}

	Quaternion _locaQuaternion = Quaternion.identity;

	public void Flight()
	{
		_locaQuaternion = Quaternion.identity;
		// Speed is forced positive because the rotation, not the sign, sets the direction; a
		// negative value would send the bullet backwards.
		if (CompareTag("PlayerBullet"))
		{
			bulletSpeed = Mathf.Abs(bulletSpeed);			
			tran.localRotation = Quaternion.identity;
		}
		else if (CompareTag("EnemyBullet"))
		{
			bulletSpeed = Mathf.Abs(bulletSpeed);
			_locaQuaternion.eulerAngles = new Vector3(0, 180, 0);
			tran.localRotation = _locaQuaternion;
		}
		Enable();
	}

	protected virtual void Enable ()
	{

	}

	// Update is called once per frame
	protected override void Update()
	{
		if (paused)
			return;
		base.Update();
		tran.Translate(new Vector2(bulletSpeed * Time.deltaTime, 0));
	}

	/// <summary>
	/// Halvings are checked in order and never stack. Example: damage 40 from a magic ranger bullet
	/// on an AntiRanger target deals 20 as physical damage.
	/// </summary>
	public void OnDesBullet(InforUnitBar health)
	{
		if (health.Properties.AntiRanger && _ShootByRanger)
			MathP.PhysicRangeDamage(damage / 2, health);
		else if (health.Properties.AntiMage && DamageMagic)
			MathP.MagicDamage(damage / 2, health);
		else
		{
			if (DamageMagic)
				MathP.MagicDamage(damage, health);
			else
				MathP.PhysicRangeDamage(damage, health);
		}

		Des(health);
		if (Exp)
		{
			if (CompareTag("PlayerBullet"))
			{
				ObjectPoolManager.CreatePooled(Exp, transform.position, Quaternion.identity);
			}
			else
			{
				Quaternion _quaternion = Quaternion.identity;
				_quaternion.eulerAngles = new Vector3(0, 180, 0);
				ObjectPoolManager.CreatePooled(Exp, transform.position, _quaternion);
			}
		}
		// Subclasses can clear _destroyOnhit to keep the bullet after a hit; pooled bullets go
		// back to the pool, others are destroyed.
		if (_destroyOnhit)
		{
			if (isPool)
				ObjectPoolManager.DestroyPooled(gameObject);
			else
				Destroy(gameObject);
		}
	}

	protected virtual  void Des(InforUnitBar info)
	{
	}
}
