/*
 * Gives NoMoreWeaponPoint to every non-building target near the zone, taking the percent from
 * setting.power and the lifetime from setting.durationSpeed.
 */
using UnityEngine;

public class NoMoreWeaponZone : ZoneSkill {
	
	public GameObject Effect;
	protected override void Start ()
	{
		base.Start ();
		GetAllTargetNear();
		Initialize();
	}
	
	protected override void ActionOnTargets (GameObject target)
	{
		base.ActionOnTargets(target);
		if(!target.GetComponent<InforUnitBar>().Properties.Building){
		NoMoreWeaponPoint point = target.AddComponent<NoMoreWeaponPoint>();
		
		point.AmountBuffFPercent = setting.power;
		point.lifeTime = setting.durationSpeed;
		point.Effect = Effect;
		}
	}
}
