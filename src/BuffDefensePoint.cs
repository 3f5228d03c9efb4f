/*
 * Adds BuffFPercent percent of the unit's defense, rounded, to its defense buff, and removes the
 * same rounded amount when destroyed. For example, defense 30 at 50 percent adds 15. BuffFPercent
 * must be set before Start.
 */
using UnityEngine;

public class BuffDefensePoint : SkillPoint {

    InforUnitBar info;
    float oldDefen;
    float defen;


    public float BuffFPercent { get; set; }

    protected override void Start()
    {
        info = GetComponent<InforUnitBar>();
        oldDefen = info.defense;
        defen = oldDefen * BuffFPercent / 100;
        info._BuffDefense += MathP.Rounding(defen);
        base.Start();
    }


    protected override void RepareToDead()
    {
        base.RepareToDead();
    }

    void OnDestroy()
    {
        info._BuffDefense -= MathP.Rounding(defen); 
    }
}
