/*
 * A volume zone that shows a flash effect when it starts. On each attack tick it hits the
 * collected targets with melee, ranged or magic damage, chosen by typeDamage. A target with shield
 * charges loses one charge for that hit instead of taking damage.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZoneEffectOneShot : ZoneSkilVolume {
	public Sprite _SpriteEffect;
	InforUnitBar health;

	protected override void Start ()
	{
		base.Start ();
		Vector3 pos = new Vector3(transform.position.x, transform.position.y, -6.1f);
		Camera.main.GetComponent<InteractionControl>().CreateFlashEffect(pos, _SpriteEffect);
	}

	static Dictionary<string, int> bax;

	public string typeDamage = "p";

	protected override void AttackOnTarget (InforUnitBar target)
	{
		if(typeDamage == string.Empty || typeDamage == null){
			Application.Quit();
		}
		if(target != null){
			// Each shield charge absorbs one whole hit.
			if(target._ShieldNumber > 0){
				target._ShieldNumber --;
			}else{
				// Any value other than "p", "r" or "m" applies no damage.
				switch (typeDamage)
				{
				case "p":
					MathP.PhysicNearDamage(damage,target.GetComponent<InforUnitBar>());
					break;
				case "r":
					MathP.PhysicRangeDamage(damage,target.GetComponent<InforUnitBar>());
					break;
				case "m":
					MathP.MagicDamage(damage,target.GetComponent<InforUnitBar>());
					break;
				}
			}
		}
	}
}
