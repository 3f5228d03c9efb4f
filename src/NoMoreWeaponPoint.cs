/*
 * Lowers a unit's damage by AmountBuffFPercent percent of its base damage until expiry; e.g.
 * damage 30 at 40 percent subtracts 12 from _BuffDamage, and RepareToDead adds it back. An
 * optional effect is placed under the first child.
 */
using UnityEngine;

public class NoMoreWeaponPoint : SkillPoint {

	public float AmountBuffFPercent {get;set;}
	UnitAttack atk;
	int _damage=0;
	public GameObject Effect{get;set;}
	Transform eff;
	
	protected override void Start () {
		if(Effect){
			GameObject effect = Instantiate(Effect, transform.position, Quaternion.identity) as GameObject;
			effect.transform.parent = transform.GetChild(0);
		}
		
		atk = GetComponent<UnitAttack>();
        _damage = MathP.Rounding((atk.damage/100f)*AmountBuffFPercent);
		
      
		 atk._BuffDamage-=_damage;
		
		base.Start();
	}
	protected override void RepareToDead ()
	{
		atk._BuffDamage+=_damage;
		base.RepareToDead ();
	}
}
