/*
 * A melee hit deals physical damage equal to base plus buff damage, doubled when the target
 * info[1] is a Mage. For example, 10 + 5 gives 30 against a Mage and 15 otherwise. It then returns
 * to the pool at once.
 */
using UnityEngine;

public class AntiMage : MeleeSkill {

    protected override void StartSkill()
    {
        if (info[1].Properties.Mage)
            MathP.PhysicNearDamage((unitAtk.damage + unitAtk._BuffDamage) * 2f, info[1], true, false);
        else
            MathP.PhysicNearDamage(unitAtk.damage + unitAtk._BuffDamage, info[1], true, false);

        ObjectPoolManager.DestroyPooled(gameObject);
    }
}
