/*
 * At Start this zone strips Invisibility from targets in range and names itself after the side it
 * serves. SetSetting copies the skill duration into lifeTime, so the Dead timer that Initialize
 * starts uses that duration.
 */
using UnityEngine;

public class TrueSightZone : ZoneSkill {
	private Vector2 _checkEnemyPos;
	private int _checkLayer;
	private bool _left;
	protected override void Start ()
	{
		base.Start ();
		Initialize();
		GetAllTargetNear();
		if(targetTag == "Player"){
			name = "TrueSightZoneEnemy";
		}else{
			name = "TrueSightZonePlayer";
		}
	}

	protected override void SetSetting ()
	{
		base.SetSetting ();
		lifeTime = skillTimes;
	}

	protected override void ActionOnTargets (GameObject target)
	{
		// GetComponentInChildren finds a single component, so only one Invisibility is removed per
		// target.
		if(target.GetComponentInChildren<Invisibility>()){
			Destroy(target.GetComponentInChildren<Invisibility>());
		}
	}
}
