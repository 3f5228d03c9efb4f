/*
 * Straight-flying shot that travels along its right axis. On hitting a unit it can deal damage,
 * then runs the ActionOnTar hook with the seting values. Last it spawns an explosion that can
 * shake the ground. Flight orients it only when isBullet and _active are both set, and Update
 * mirrors the sprite to match its side every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class forwardBu : BasicBullet
{
	public string pointScript;
	public bool haveDamage;
	public GameObject _Exp;
	public float _ExpPos;
	public bool _desOnGround;
	Quaternion _locaQuaternion = Quaternion.identity;
	public bool isBullet = true;
	protected bool stopMove;
	public bool _HaveEarthWake = true;
	public bool _ShootByRanger;
	public bool _DamageMagic = true;
	[HideInInspector]
	public List<float>
		seting = new List<float>();

	public bool _active{ get; set; }

	void Start()
	{

	}

	protected Transform child;

	/// <summary>
	/// The object needs at least one child; Flight resets that child's rotation.
	/// </summary>
	protected override void Awake()
	{
		child = transform.GetChild(0).transform;
		base.Awake();
	}

	public void Flight()
	{
		if (isBullet && _active)
		{
			_locaQuaternion = Quaternion.identity;
			if (CompareTag("PlayerBullet"))
			{
				bulletSpeed = Mathf.Abs(bulletSpeed);
				tran.localRotation = _locaQuaternion;
				child.localRotation = Quaternion.identity;
			}
			else if (CompareTag("EnemyBullet"))
			{
				bulletSpeed = Mathf.Abs(bulletSpeed);
				_locaQuaternion.eulerAngles = new Vector3(0, 0, -180);
				tran.localRotation = _locaQuaternion;
				child.localRotation = Quaternion.identity;
			}
		}
	}

	protected override void Update()
	{
		// Scale x is forced positive for player shots and negative for enemy shots, so a pooled
		// shot reused by the other side is mirrored back.
		if (CompareTag("PlayerBullet"))
		{
			if (transform.localScale.x < 0) 
			{
				transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
			}
		}
		else
			if (CompareTag("EnemyBullet"))
		{
			if (transform.localScale.x > 0)
			{
				transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);		
			}
		}
		if (!stopMove)
		{
			if (CompareTag("EnemyBullet"))
				tran.position -= tran.right * bulletSpeed * Time.deltaTime;
			else
				tran.position += tran.right * bulletSpeed * Time.deltaTime;
		}
	}

	protected virtual void ActionOnTar(InforUnitBar t, forwardBu m, List<float> f)
	{
		
	}

	protected virtual  void OnDesBullet(InforUnitBar info)
	{
		// A null target, as passed by OnCollisionGround, skips damage and ActionOnTar but still
		// spawns the explosion and removes the shot.
		if (info && info.GetComponent<AIMove>())
		{
			if (haveDamage)
			{
				// Halvings stack. Example: a magic shot of 40 from a ranger on a target both
				// AntiRanger and AntiMage deals 10.
				float dame = damage;
				if (_ShootByRanger && info.Properties.AntiRanger)
					dame /= 2;
				if (_DamageMagic)
				{
					if (info.Properties.AntiMage)
						dame /= 2;
					MathP.MagicDamage(dame, info);

				}
				else
					MathP.PhysicRangeDamage(dame, info);
			}
			ActionOnTar(info, this, seting);			
		}
		if (_Exp)
		{
			CreateExp();
		}
		if (isPool)
			ObjectPoolManager.DestroyPooled(gameObject);
		else
			Destroy(gameObject);
	}
	virtual protected void CreateExp()
	{
		// The explosion keeps the shot's x and z but sits at the fixed height _ExpPos.
		Vector3 _target = new Vector3(transform.position.x, _ExpPos, transform.position.z);
		GameObject _gameObject = null;
		if (CompareTag("PlayerBullet"))
		{
			_gameObject = ObjectPoolManager.CreatePooled(_Exp, _target, Quaternion.identity);
		}
		else
		{
			Quaternion _quaternion = Quaternion.identity;
			_quaternion.eulerAngles = new Vector3(0, 180, 0);
			_gameObject = ObjectPoolManager.CreatePooled(_Exp, _target, _quaternion);
		}
		if (_HaveEarthWake)
		{
			// Needs an object named 1Ground with a child and a parent holding Ground. The
			// explosion becomes that child's child, takes the shot's tag, and Earthquake is called
			// with 0.6.
			GameObject _fatherGameObject = GameObject.Find("1Ground");
			_gameObject.transform.parent = _fatherGameObject.transform.GetChild(0);
			_gameObject.tag = tag;
			_fatherGameObject.transform.parent.GetComponent<Ground>().Earthquake(0.6f);
		}
	}

	virtual protected void OnCollisionGround()
	{
		if (_desOnGround)
			OnDesBullet(null);
	}
}
