/*
 * Deals _Damage as magic damage to its unit once on start, then expires after lifeTime.
 */
using UnityEngine;

public class LightningBoltPoint : SkillPoint {

	public float _Damage{get;set;}
	protected override void Start () {
		
		MathP.MagicDamage(_Damage,GetComponent<InforUnitBar>(),
		                  false,true,false);
		
	
		base.Start ();
	}
}
