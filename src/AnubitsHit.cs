/*
 * A melee hit deals magic damage equal to base plus buff damage to info[1], then returns itself to
 * the pool after 0.517 seconds.
 */
using UnityEngine;

public class AnubitsHit : MeleeSkill {

    protected override void StartSkill()
    {
        MathP.MagicDamage(unitAtk.damage + unitAtk._BuffDamage, info[1], true, false, true);
        ObjectPoolManager.DestroyPooled(gameObject, 0.517f);
    }
}
