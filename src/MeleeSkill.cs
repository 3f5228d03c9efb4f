/*
 * Base for on-hit effects: Setup stores the caster at index 0, the target at index 1 and the
 * attack, then calls StartSkill for subclasses.
 */
using UnityEngine;

public class MeleeSkill : MonoBehaviour
{
    protected UnitAttack unitAtk;
    protected InforUnitBar[] info = new InforUnitBar[2];

    public void Setup(InforUnitBar unit, InforUnitBar enemy, UnitAttack atk)
    {
        info[0] = unit;
        info[1] = enemy;
        unitAtk = atk;
        StartSkill();
    }

    protected virtual void StartSkill()
    {

    }
}
