/*
 * At Start this zone finds targets in range and attaches an IncreaseDamage buff to each one that
 * is not a building. The card's power becomes the buff percentage and the card's duration becomes
 * the buff's lifetime.
 */
using UnityEngine;

public class IncreaseDamageZone : ZoneSkill
{
	public GameObject _Effect;
	[HideInInspector]
	public float _DamaneExp = 2f;
	protected override void Start ()
	{
		base.Start();
		GetAllTargetNear();
		Initialize();
	}

	protected override void ActionOnTargets (GameObject target)
	{
		if(!target.GetComponent<InforUnitBar>().Properties.Building){
			IncreaseDamage p = target.AddComponent<IncreaseDamage>();
			p._Exp = _DamaneExp;
			p.lifeTime = skillTimes;
			p.dying = true;
			p._Effect = _Effect;
		}
	}

	protected override void SetSetting ()
	{
		base.SetSetting ();
		// SetSetting runs from Awake, so these values are in place before Start scans for targets.
		_DamaneExp = setting.power;
		skillTimes = setting.durationSpeed;
		arange = setting.range;
	}
}
