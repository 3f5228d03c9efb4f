/*
 * Sets up each randomly spawned Boom item with this zone's target tag and round(power) as its
 * damage. When the zone is tagged EnemyZone, the item is raised by 3 units.
 */
using UnityEngine;

public class WipeOutZone : CreateItemRandomZone {

	protected override void SetItemInfo (GameObject item)
	{
		if(CompareTag("EnemyZone")){
			item.transform.Translate(0, 3f, 0);
		}
		Boom b = item.GetComponent<Boom>();
		b._TargetTag = targetTag;
		b.damage = MathP.Rounding(power);
	}
}
