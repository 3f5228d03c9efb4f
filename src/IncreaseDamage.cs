/*
 * Adds a temporary damage buff to the unit it is attached to. On Start it works out a percentage
 * of the unit's base damage and adds the rounded amount to the attack's buff. On destroy it takes
 * the same rounded amount back off and removes the spawned visual.
 */
using UnityEngine;
using System.Collections;

public class IncreaseDamage : SkillPoint
{
	public GameObject _Effect;
	public float _Exp{get;set;}
	UnitAttack _Attack;
	float dam;
	Animator animator;
	GameObject effect;

	protected override void Start ()
	{
		dying = true;
		_Attack = GetComponent<UnitAttack>();
		if(_Effect != null){
			effect = Instantiate(_Effect, transform.position, Quaternion.identity) as GameObject;
			effect.transform.parent = transform;
			animator = effect.GetComponent<Animator>();
			StartCoroutine("ChangeEffect");
		}
		// _Exp acts as a percentage: damage 50 with _Exp 2 gives dam 1. The value is stored, so
		// OnDestroy subtracts exactly what was added even if damage changes in between.
		dam = (_Attack.damage/100f) * _Exp;
		_Attack._BuffDamage += MathP.Rounding(dam);
		base.Start ();
	}

	IEnumerator ChangeEffect(){
		// After 1.4 seconds the effect's animator gets its "oho" flag set.
		yield return new WaitForSeconds(1.4f);
		animator.SetBool("oho", true);
	}

	protected override void RepareToDead ()
	{
		base.RepareToDead ();
	}

	void OnDestroy(){
		Destroy(effect);
		_Attack._BuffDamage -= MathP.Rounding(dam);

	}
}
