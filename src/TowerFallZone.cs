/*
 * Sets up each randomly spawned item's TowerFallPoint with the card's level and power. The item is
 * marked Left when this zone targets "Enemy".
 */
using UnityEngine;

public class TowerFallZone : CreateItemRandomZone {


	protected override void SetItemInfo (GameObject item)
	{
		TowerFallPoint p = item.GetComponent<TowerFallPoint>();
		p.TowerLevel = setting.level;
		p.TowerPower = setting.power;
		if(targetTag == "Enemy"){
			p.Left = true;
		}
	}
}
