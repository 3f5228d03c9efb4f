/*
 * A melee hit deals physical damage to info[1] and heals the attacker info[0] by RecoverHP, using
 * base damage when SetUpRecoverHP set nothing. The heal is clamped to maxHP, so 90/100 healed by
 * 25 ends at 100. RecoverHP is reset after each use, so a set value applies to one hit only.
 */
using UnityEngine;

public class Bloodsucking : MeleeSkill {

    private int RecoverHP;

    protected override void StartSkill()
    {
        if(RecoverHP == 0)
        {
            RecoverHP = unitAtk.damage;
        }

        MathP.PhysicNearDamage(unitAtk.damage + unitAtk._BuffDamage, info[1], true, false);

        int _curHealth = info[0].curHP;
        info[0].curHP += RecoverHP;
        info[0].curHP = Mathf.Clamp(info[0].curHP, -1, info[0].maxHP);
        info[0].RefrestHealthBar(_curHealth - info[0].curHP, false);

        RecoverHP = 0;
        ObjectPoolManager.DestroyPooled(gameObject);
    }

    public void SetUpRecoverHP(int recoverHP)
    {
        RecoverHP = recoverHP;
    }
}
