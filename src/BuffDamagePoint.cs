/*
 * Adds AmountBuffFPercent percent of the unit's damage, rounded, to its damage buff while this
 * SkillPoint exists, and subtracts that share in OnDestroy. AmountBuffFPercent must be set before
 * Start runs.
 */
using UnityEngine;

public class BuffDamagePoint : SkillPoint {

    UnitAttack m;
    float oldDamage;
    float _damage;
    
    public float AmountBuffFPercent { get; set; }

    protected override void Start()
    {
        m = GetComponent<UnitAttack>();
        oldDamage = m.damage;
        _damage = oldDamage * AmountBuffFPercent / 100;
        m._BuffDamage += MathP.Rounding(_damage);
        base.Start();
    }

    protected override void RepareToDead()
    {
        base.RepareToDead();
    }

    void OnDestroy()
    {
        m._BuffDamage -= MathP.Rounding(_damage);
    }

}
