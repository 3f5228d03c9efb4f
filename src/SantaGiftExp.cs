/*
 * Explosion from a falling gift: on hit it deals magic damage and, unless the target is immune,
 * attaches a pooled StunPoint carrying StunTime.
 */
using UnityEngine;

public class SantaGiftExp : BasicBullet
{
	public GameObject _AttackItem;

	public float StunTime{ get; set; }

	void OnDesBullet(InforUnitBar target)
	{ 	
		MathP.MagicDamage(damage, target, false, false, true);
		if (!target.Properties.Immu)
		{
			StunPoint stunPoint = ObjectPoolManager.CreatePooled(_AttackItem, target.transform.position, target.transform.rotation).GetComponent<StunPoint>();
			stunPoint._StunTime = StunTime;
			stunPoint._IsBerseker = false;
			stunPoint.Setup(null, target, null);
		}

	}

}
