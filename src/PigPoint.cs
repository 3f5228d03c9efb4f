/*
 * Turns a unit into a pig. Start saves the unit's controller, attack clip, speed, damage and flying flag,
 * swaps in pigSprite, stops firing and adds a 0.5 skill range; Appear then grounds the unit with
 * zero speed and damage until the appear clip ends. RepareToDead, reached by expiry or by
 * OnDisable, restores the saved values only once because of _dead.
 */
using UnityEngine;
using System.Collections;

public class PigPoint : SkillPoint {
	
	
	public RuntimeAnimatorController  pigSprite{get;set;}
	public AnimationClip  pigAttack{get;set;}
	public AnimationClip   pigAppear {get;set;}
	public Vector3 oldPos{get;set;}
	RuntimeAnimatorController _oldRuntimeAnimatorController;
	
	Animator _animator;
	
	UnitAttack  _unitAttack;
	
	AIMove _aimove;
	
	int _oldDamage;
	
	AnimationClip _oldAttackClip;
	
	SpriteMelee _spriteMelee;
	
	bool _air;
	
	InforUnitBar _info;
	
	bool _dead;
	
	float _oldSpeed;
	
	
	void Awake(){

	}
	protected override void Start () {
		
		_animator = GetComponentInChildren<Animator>();
		
		_unitAttack = GetComponent<UnitAttack>();
		
		_spriteMelee = GetComponentInChildren<SpriteMelee>();
		
		_aimove = GetComponent<AIMove>();
		
		_info=GetComponent<InforUnitBar>();
		
		_air=_info.Properties.Fly;
		
		_oldAttackClip =_spriteMelee.attack;
		
		_oldSpeed = _aimove.OriginSpeed;
		
		_oldDamage = _unitAttack.damage;
		
		_oldRuntimeAnimatorController = _animator.runtimeAnimatorController;
		
		_spriteMelee._stopFire ++;
		
		_animator.runtimeAnimatorController=pigSprite;
		
		
		StartCoroutine(Appear());
		
		// The list is sorted after each add and each remove so that it stays ordered.
		_aimove._rangeSkill.Add(0.5f);
		_aimove._rangeSkill.Sort();
		base.Start ();
		
	}
	
	IEnumerator Appear(){
		
		_info.Properties.Fly=false;
		
		_aimove.OriginSpeed=0;
		
		_spriteMelee.attack=pigAttack;
		
		_unitAttack.damage=0;
		
		// Waits the appear clip's length plus 0.01 s so that the pig state is set after the clip
		// finishes.
		yield	return new WaitForSeconds(pigAppear.length+0.01f);
		
		// State 1 is used when neither attackNow nor relax is set, 2 when only attackNow is set,
		// and 3 whenever relax is set.
		if(!_animator.GetBool("attackNow") && !_animator.GetBool("relax")){
		_animator.SetInteger("pig",1);
		}else if(!_animator.GetBool("relax")){
		_animator.SetInteger("pig",2);
		}else{
		_animator.SetInteger("pig",3);
		}
			
		_aimove.OriginSpeed=0.45f;
		
	}
	
	protected override void Update ()
	{

	}
	
	void OnDisable(){
		
		RepareToDead();
		
	}
	
	
	protected override void RepareToDead ()
	{
		if(!_dead){
			
			_dead=true;
			
		_animator.runtimeAnimatorController = _oldRuntimeAnimatorController;
		
		if(GetComponentInChildren<UnitAppear>()){
			_animator.SetBool("oho",true);
		}
		if(_aimove.enemy){
			_animator.SetBool("attackNow",true);
			_animator.SetBool("relax",true);
		}
		_spriteMelee._stopFire--;
		
		_info.Properties.Fly=_air;
		
		
		_aimove.OriginSpeed=_aimove.speed= _oldSpeed;
		_aimove._rangeSkill.Remove(0.5f);
		_aimove._rangeSkill.Sort();
		
		_spriteMelee.attack = _oldAttackClip;
		_unitAttack.damage = _oldDamage;
		// Puts the unit back at the saved y and z while keeping its current x.
		transform.position = new Vector3(transform.position.x,oldPos.y,oldPos.z);
		}
		base.RepareToDead ();
	}
}
