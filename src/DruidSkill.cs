/*
 * Casts a druid rock when the skill is off cooldown and the current enemy has AIMove. CashNow
 * drops a pooled DruidRock at the enemy's position, using the owner's rotation. It resets the rock
 * to a plain bullet with 0.7× attack damage and the owner's level, then calls Active.
 */
using UnityEngine;

public class DruidSkill : UnitSkill {

    public GameObject _Bullet;
    public InforUnitBar _Info;
    private Transform _transform;

    protected override void Start()
    {
        _transform = transform;
        base.Start();
    }

    void Update()
    {
        if (!_Delay && _AIMove.enemy &&  _AIMove.enemy.GetComponent<AIMove>()) 
        {
            RepareForSkill();
        }
    }

    protected override void CashNow()
    {
        if (_AIMove.enemy)
        {
            GameObject _enemyN = _AIMove.enemy.gameObject;

            if (_enemyN.GetComponent<InforUnitBar>())
            {
                DruidRock _newR = ObjectPoolManager.CreatePooled(_Bullet, _enemyN.transform.position, _transform.rotation).GetComponent<DruidRock>();

                if(_newR.GetComponent<InforUnitBar>())
                {
                    // A reused rock still carries the InforUnitBar added by its last activation,
                    // so that component is removed. Active adds a fresh one 0.5 s later.
                    Destroy(_newR.GetComponent<InforUnitBar>());
                }

                // The rock goes back to layer 0 with a bullet tag until Active converts it again.
                _newR.gameObject.layer = 0;
                _newR.tag = tag + "Bullet";
                _newR._Damage = _UnitAttack.damage * 0.7f;
                _newR._Level = _Info.level;
                _newR.Active();
            }
        }
    }
}
