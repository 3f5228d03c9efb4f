/*
 * Attaches a Surrender component to every in-range target that has AIMove. The component switches
 * the target to allyTag for the skill's duration and shifts it by addPos.
 */
using UnityEngine;

public class Surrenderzone : ZoneSkill {
	public Vector3 addPos = Vector3.zero;
	public string allyTag = "Player";
	protected override void Start ()
	{
		// This scan runs before base.Start, so the EnemyZone tag swap has not yet happened when it
		// runs.
		GetAllTargetNear();
		base.Start();
	}

	protected override void ActionOnTargets (GameObject target)
	{
		base.ActionOnTargets (target);
		if(target.GetComponent<AIMove>()){
			Surrender point = target.AddComponent<Surrender>();
			point.Tag = allyTag;
			point.lifeTime = skillTimes;
			point.dying = true;
			point.posAdd = addPos;
		}
	}

	/// <summary>
	/// This empty override skips the card lookup, so skillTimes and arange keep their defaults
	/// here.
	/// </summary>
	protected override void SetSetting ()
	{
	}
}
