/*
 * Adds AmountBuffFPercent percent of the unit's damage, rounded, to its damage buff while this
 * SkillPoint exists, and subtracts that share in OnDestroy. AmountBuffFPercent must be set before
 * Start runs.
 */
using UnityEngine;

public class BuffDamagePoint : SkillPoint {

    UnitAttack atk;
    float oldDamage;
    float _damage;
    
    public float AmountBuffFPercent { get; set; }

    protected override void Start()
    {
        atk = GetComponent<UnitAttack>();
        oldDamage = atk.damage;
        _damage = oldDamage * AmountBuffFPercent / 100;
        atk._BuffDamage += MathP.Rounding(_damage);
        base.Start();
    }

    protected override void RepareToDead()
    {
        base.RepareToDead();
    }

    void OnDestroy()
    {
        atk._BuffDamage -= MathP.Rounding(_damage);
    }

}
