/*
 * Acid zone that runs the base setup with PoolIns set, collects nearby targets, then initializes.
 * Each spawned item's AcidBorder takes the skill's duration, power and target tag.
 */
using UnityEngine;

public class AcidZone : CreateItemRandomZone {

	protected override void Start ()
	{
		PoolIns = true;
		base.Start ();
		GetAllTargetNear ();
		Initialize () ;

	}

	protected override void SetItemInfo (GameObject item)
	{
		AcidBorder border = item.GetComponent<AcidBorder>() ;
		border.lifeTime = skillTimes;
		// The cast truncates, e.g. power 12.9 gives damage 12.
		border.damage = (int)power;
		border._TargetTag = targetTag;
	}
}
