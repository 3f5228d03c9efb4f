/*
 * A straight projectile that passes through every unit except its assigned Target. On reaching
 * Target it adds Amount to the unit's HP, clamped to -1..maxHP, refreshes the bar with the HP
 * lost, and returns to the pool.
 */
using UnityEngine;

public class BossVenomBullet : StraightAhead
{
    public InforUnitBar Target { get; set; }
    public int Amount { get; set; }

    Transform _transform;

    protected override void Enable()
    {
        _destroyOnhit = false;
        base.Enable();
    }

    protected override void Des(InforUnitBar info)
    {
        if (Target && info == Target)//nếu đúng đối tượng
        {
            int oldHP = info.curHP;

            info.curHP += Amount;
            info.curHP = Mathf.Clamp(info.curHP, -1, info.maxHP);
            info.RefrestHealthBar(oldHP - info.curHP, false);

            ObjectPoolManager.DestroyPooled(gameObject);
        }
    }
}
