/*
 * Pooled bone bullet from a bone tower: it floats up, then flies at a random moving unit of either
 * side and applies a random buff or debuff. OnEnable resets state on each reuse and schedules
 * Change after the animation clip and Attack after 3 seconds. FixedUpdate rises until Attack picks
 * a target, then homes in on it. OnDesBullet applies the effect on arrival and DesTroyNow returns
 * the bullet to the pool. The spawner sets Left, Power and Level after OnEnable, and they are
 * first read later, in Attack and OnDesBullet.
 */
using UnityEngine;
using System.Collections.Generic;

public class TowerBoneBullet : MonoBehaviour {
	public float _Uptime = 0;
	public Animator _Animator;
	public AnimationClip _AnimationClip;
	public Transform _transform;
	private Transform _tarGetTran;
	private bool _moveToTarget = false ;
	private bool _moving;
	private int _find;
	private bool _isBulletAttack;


	void OnEnable(){
		// Drops Invokes left over from the previous use before scheduling new ones.
		CancelInvoke ();
		// Values 0, 1 or 2 give a 180°, 90° or no extra turn; Rotate adds to the current rotation.
		int _newT = Random.Range (0 , 3);
		if (_newT == 0) {
			_transform.Rotate (0,0,180);
		}else if(_newT == 1){
			_transform.Rotate (0,0,90);
		}
		_moving = true;
		_moveToTarget = false ;
		_Animator.enabled = true;
		Invoke ("Change" , _AnimationClip.length);
		Invoke ("Attack" , 3f);
	}
	public int Level {
		get;
		set;
	}

	public bool Left {
		get;
		set;
	}

	public float Power {
		get;
		set;
	}

	void Change(){
		_Animator.SetBool ("oho" , true);
	}


	void Attack(){
		_Animator.enabled = false;
		// A coin flip picks which side to chase; only units with AIMove qualify.
		_find = Random.Range (0 , 2);
		_moveToTarget = true;
		if (_find == 0) {
			tag = "PlayerBullet";
			GameObject[] enemyUnits = GameObject.FindGameObjectsWithTag("Enemy");
			
			List<GameObject> enemyMove = new List<GameObject>();
			for (int i = 0; i < enemyUnits.Length; i++) {
				if(enemyUnits[i].GetComponent<AIMove>())
				{
					enemyMove.Add(enemyUnits[i]);
				}
			}
			
			if (enemyMove.Count != 0) {
				// The bullet is hostile (_isBulletAttack) exactly when the chosen side opposes the
				// tower's side: Left towers harm enemies, and other towers harm players.
				if(Left){
					_isBulletAttack = true;
				}else{
					_isBulletAttack = false;
				}
				_tarGetTran = enemyMove [Random.Range(0, enemyMove.Count)].transform;
			} else  {
				// With no moving unit to chase, the bullet goes back to the pool.
				ObjectPoolManager.DestroyPooled (_transform.gameObject);
			}
		} else {
			tag = "EnemyBullet";
			GameObject[] enemyUnits = GameObject.FindGameObjectsWithTag("Player");
			
			List<GameObject> enemyMove = new List<GameObject>();
			for (int i = 0; i < enemyUnits.Length; i++) {
				if(enemyUnits[i].GetComponent<AIMove>())
				{
					enemyMove.Add(enemyUnits[i]);
				}
			}
			
			if (enemyMove.Count != 0) {
				if(Left){
					_isBulletAttack = false;
				}else{
					_isBulletAttack = true;
				}
				_tarGetTran = enemyMove [Random.Range(0, enemyMove.Count)].transform;
			} else  {
				ObjectPoolManager.DestroyPooled (_transform.gameObject);
			}
		}
	}

	void FixedUpdate(){
		if (_moving) {
			if(_moveToTarget)
			{
				if(_tarGetTran){
					// Moves 0.4 units per physics step while homing; if the target is lost, Attack
					// chooses again.
					_transform.position = Vector2.MoveTowards (_transform.position , _tarGetTran.position , 0.4f);
				}else{
					Attack();
				}
			}else{
				// Rises 0.1 units per physics step until Attack runs.
				_transform.position = new Vector2 (_transform.position.x , _transform.position.y + 0.1f );

			}
			
		}
	}

	void OnDesBullet(InforUnitBar info){
		_moving = false ;
		_Animator.enabled = true;
		_Animator.SetBool ("oho2" , true);
		// Buildings get no effect and the bullet is removed at once.
		if (info.Properties.Building) {
			DesTroyNow();
		} else {
			_transform.position = info.transform.position;
			int _num = Random.Range (0 , 3);
			// A hostile hit gives one of three at random, each lasting 4 seconds where timed: a
			// slow (only if none is present), magic damage of twice Power, or a damage cut. Immune
			// units get nothing.
			if(_isBulletAttack){
				if(! info.Properties.Immu){
					if(_num == 0){
						if(!info.gameObject.GetComponent<DoubleSpeed>()){
							print("bone giam speed");
							DoubleSpeed point = info.gameObject.AddComponent<DoubleSpeed> ();
							point._Percent = - Power;
							point.lifeTime = 4;
							point.dying = true;
						}
					}else if (_num == 1){
						print ("bone magic damage");
						MathP.MagicDamage(Power * 2 , info , false , true , false);
					}else{
						print("bone giam damge");
						IncreaseDamage point = info.gameObject.AddComponent<IncreaseDamage> ();
						point._Exp =  - Power;
						point.lifeTime = 4;
						point.dying = true;
					}
				}
			}else{
				// A friendly hit gives a speed-up, a heal or a damage boost, each by Power.
				if(_num == 0){
					print("bone tang speed");
					DoubleSpeed point = info.gameObject.AddComponent<DoubleSpeed> ();
					point._Percent = Power;
					point.lifeTime = 4;
					point.dying = true;
				}else if(_num == 1){
					print ("bone tang mau");
					info.curHP += MathP.Rounding (Power);
					info.curHP = Mathf.Clamp (info.curHP , 0 , info.maxHP );
					// After clamping this is 0 or negative, e.g. maxHP 100, curHP 90, Power 20
					// gives curHP 100 and 0 here.
					int _val = info.curHP - info.maxHP;
					info.RefrestHealthBar (_val , true);
				}else{
					print ("bone tang damage");
					IncreaseDamage point = info.gameObject.AddComponent<IncreaseDamage> ();
					point._Exp =  Power;
					point.lifeTime = 4;
					point.dying = true;
				}
			}
			// The 1.1 second delay lets the hit animation play before pooling.
			Invoke ("DesTroyNow" , 1.1f);
		}
	}

	void DesTroyNow(){
		// Pooling is skipped during a scene change.
		if (! ApLoadLevel.ChangeScene) {
			ObjectPoolManager.DestroyPooled(_transform.gameObject);
		}
	}
}
