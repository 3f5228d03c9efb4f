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
		NoMoreWeaponPoint NoMoreWeaponPoint = target.AddComponent<NoMoreWeaponPoint>();
		
		NoMoreWeaponPoint.AmountBuffFPercent = setting.power;
		NoMoreWeaponPoint.lifeTime = setting.durationSpeed;
		NoMoreWeaponPoint.Effect = Effect;
		}
	}
}
