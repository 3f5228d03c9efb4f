/*
 * Plays a unit's ranged attack. The attack clip is split into a wind-up of _Percent percent and
 * the remainder. Spawning the projectile, from the object pool or by Instantiate, and sending it
 * SetupTower with _TowerFallPoint happens between the two waits.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpriteBaseAttack : MonoBehaviour {

	public AudioClip _SoundEffect;
	public TowerFallPoint _TowerFallPoint;
	public Animator _Animator;
	public AnimationClip _AttackClip;
	public int _Percent;
	public bool _PoolBullet;
	bool _AllowAttack;
	float _first=0f;
	float _second=0f;
	bool _haveSoundEffect;
	SoundControl _soundControl;

	public BaseAttack _BaseAttack { get; set; }
	float lengh;

	void Start()
	{
		if(_AttackClip){
			lengh = _AttackClip.length;
		}

		// Example: a 1.2 s clip with _Percent 25 gives 0.3 s before the shot and 0.9 s after.
		// Without a clip both stay 0.
		_first= (lengh/100) * _Percent;
		_second= lengh - _first;

		if(_SoundEffect){
			_haveSoundEffect= true;
			_soundControl=Camera.main.GetComponent<SoundControl>();
		}
	}
	public void BaseAttack()
	{
		// The first call only arms the component; each later call starts an attack.
		if(_AllowAttack==false){
		_AllowAttack= true;
		}else{
		StartCoroutine("AttackNow");
		}
		
	}
	IEnumerator AttackNow(){

		//set attack anim

		if(_AttackClip){

		_Animator.SetBool("ohoAttack",true);


		yield return new WaitForSeconds(_first);
		}


		//sound effect
		if(_haveSoundEffect){
		// The sound goes through SoundControl, so its mute, enable and lockout rules apply.
		_soundControl.AttackEffect(_SoundEffect);
		}
		//--pool bullet

		GameObject AttackBulletColon=null;
		
	
		

		if(_PoolBullet){
		AttackBulletColon = ObjectPoolManager.CreatePooled(_BaseAttack.attackItem,Vector2.zero, Quaternion.identity);

		}
		else{
		AttackBulletColon = Instantiate(_BaseAttack.attackItem) as GameObject;

		}

		AttackBulletColon.SendMessage("SetupTower",_TowerFallPoint);

		if(_AttackClip){
		//wait second = animation time 
		yield return new WaitForSeconds(_second);
		
		
		_Animator.SetBool("ohoAttack",false);
		}
	}
	/// <summary>
	/// Receives a SetupTower message on this object and only logs.
	/// </summary>
	void SetupTower(TowerFallPoint test)
	{
		Debug.LogWarning("test");
	}
}
