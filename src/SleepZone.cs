/*
 * Puts up to round(power) targets to sleep. Each one gets a SleepPoint for the skill's duration
 * and a floating effect parented to the target's first child.
 */
using UnityEngine;

public class SleepZone : ZoneSkill {
	public GameObject Effect;
	int MaxNumber;
	int Cur;
	protected override void Start ()
	{
		Cur = 0;
		// This can run before base.Start because power was already filled in by SetSetting during
		// Awake.
		MaxNumber = MathP.Rounding(power);
		base.Start();
		GetAllTargetNear();
		Initialize();
	}

	protected override void ActionOnTargets (GameObject target)
	{
		base.ActionOnTargets (target);
		if(Cur < MaxNumber){
			// Cur goes up even when a target is skipped for already sleeping or being a building,
			// so skipped targets still use up the cap.
			Cur++;
			if(target.GetComponent<SleepPoint>() == null && !target.GetComponent<InforUnitBar>().Properties.Building){
				SleepPoint p = target.AddComponent<SleepPoint>();
				Vector2 pos = (Vector2)target.transform.position;
				CircleCollider2D collider = target.GetComponent<CircleCollider2D>();
				// The effect's height follows the collider offset: pos.y 0 with offset.y 1 puts it
				// at 1.75.
				Vector2 newpos = new Vector2(pos.x, pos.y + collider.offset.y * 1.5f + 0.25f);
				GameObject effect = Instantiate(Effect, newpos, Quaternion.identity) as GameObject;
				effect.transform.parent = target.transform.GetChild(0);
				p.Effect = effect;
				p.lifeTime = skillTimes;
			}
		}
	}
}
