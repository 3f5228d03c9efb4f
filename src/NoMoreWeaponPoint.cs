/*
 * Lowers a unit's damage by AmountBuffFPercent percent of its base damage until expiry; e.g.
 * damage 30 at 40 percent subtracts 12 from _BuffDamage, and RepareToDead adds it back. An
 * optional effect is placed under the first child.
 */
using UnityEngine;

public class NoMoreWeaponPoint : SkillPoint {

	public float AmountBuffFPercent {get;set;}
	UnitAttack damage;
	int _damage=0;
	public GameObject Effect{get;set;}
	Transform eff;
	
	protected override void Start () {
		if(Effect){
			GameObject e = Instantiate(Effect, transform.position, Quaternion.identity) as GameObject;
			e.transform.parent = transform.GetChild(0);
		}
		
		damage = GetComponent<UnitAttack>();
        _damage = MathP.Rounding((damage.damage/100f)*AmountBuffFPercent);
		
      
		 damage._BuffDamage-=_damage;
		
		base.Start();
	}
	protected override void RepareToDead ()
	{
		damage._BuffDamage+=_damage;
		base.RepareToDead ();
	}
}
