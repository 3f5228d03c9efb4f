/*
 * Starts the skill cycle whenever the current enemy has an AIMove, and on cast adds a
 * TossEnemyPoint to a non-immune enemy that has an InforUnitBar.
 */
using UnityEngine;

public class WindFanSkill : UnitSkill {

    void Update()
    {
        if (_Delay == false && _AIMove.enemy != null && _AIMove.enemy.GetComponent<AIMove>() != null)
        {
            RepareForSkill();
        }
    }

    protected override void CashNow()
    {
        if (_AIMove.enemy != null)
        {
            GameObject enemy = _AIMove.enemy.gameObject;

            if (enemy.GetComponent<InforUnitBar>() != null)
            {
                InforUnitBar _infor = enemy.GetComponent<InforUnitBar>();

                if (_infor.Properties.Immu == false)
                {
                    TossEnemyPoint _point = enemy.AddComponent<TossEnemyPoint>();
                    // The force scales with damage: damage 50 gives -0.1.
                    _point.flyForce = -_UnitAttack.damage * 0.002f;
                    _point.lifeTime = 1;
                    _point.dying = true;
                }
            }
        }
        
    }

}
