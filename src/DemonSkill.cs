/*
 * Runs an earth-spike skill when it is off cooldown and an enemy is set. CashNow collects
 * opposite-tag units with AIMove that lie ahead within 1 + |_DisX| × _MaxEarth, meaning positive x
 * for Player and negative x otherwise. It sorts them by distance and gives each non-flying one an
 * EarthSpikeHornPoint, with a delay that grows with distance and damage equal to the attack.
 * CreateEarth then spawns _MaxEarth pooled earth objects at y 2.73, one _DisX step apart and one
 * every _TimeDis seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class DemonSkill : UnitSkill {

    public GameObject _Earth;
    public float _DisX;
    public float _TimeDis;
    public int _MaxEarth;

    private Transform _transform;
    private float _curX;

    private string _tartgetTag;
    private Quaternion _quaternion = Quaternion.identity;

    protected override void Start()
    {
        _transform = transform;

        if (this.CompareTag("Player"))
        {
            _quaternion.y = 180;
            _tartgetTag = "Enemy";
        }
        else
        {
            // For non-Player units the step is made negative, so the spikes advance toward
            // negative x.
            _DisX *= -1;
            _tartgetTag = "Player";
        }

        base.Start();
    }

    void Update()
    {
        if (!_Delay && _AIMove.enemy  && !_Delay)
        {
            RepareForSkill();
        }
    }

    protected override void CashNow()
    {
        List<GameObject> _Enemies = new List<GameObject>();

        GameObject[] _units = GameObject.FindGameObjectsWithTag(_tartgetTag);
        // For example, _DisX 1.5 with _MaxEarth 4 gives a reach of 7.
        float maxRange = 1 + Mathf.Abs(_DisX) * _MaxEarth;
        float _nearTarget = _transform.position.x;

        for (int i = 0; i < _units.Length; i++ )
        {
            if (_units[i].GetComponent<AIMove>())
            {
                float distance = _units[i].transform.position.x - _nearTarget;

                if (CompareTag("Player"))
                {
                    if (distance > 0  && distance < maxRange)
                    {
                        _Enemies.Add(_units[i]);
                    }
                }
                else
                {
                    if (distance < 0 && distance > -maxRange)
                    {
                        _Enemies.Add(_units[i]);
                    }
                }
            }
        }

        GameObject[] _targets = MathP.SortTargetsByDistance(_Enemies.ToArray(), this.transform);

        float _addTime = 0;
        int _count = 0;
        for (int i = 0; i < _targets.Length; i++)
        {
            // The delay rises by at most one step per target. With _DisX 1.5 and _TimeDis 0.2,
            // targets at distances 1, 2 and 4 get delays 0.2, 0.4 and 0.6.
            if(_count * Mathf.Abs(_DisX) < Mathf.Abs(_targets[i].transform.position.x - _nearTarget))
            {
                _count++;
                _addTime += _TimeDis;
            }

            InforUnitBar _infos = _targets[i].GetComponent<InforUnitBar>();

            // Flying units are in range but get no spike.
            if (!_infos.Properties.Fly)
            {
                EarthSpikeHornPoint _Horn = _targets[i].AddComponent<EarthSpikeHornPoint>();
                _Horn._TimeWaitForAction = _addTime;
                _Horn._Damage = _UnitAttack.damage;
            }
        }

        StartCoroutine("CreateEarth");
    }

    IEnumerator CreateEarth()
    {
        int i = 0;
        // The step is added before each spawn, so the first spike lands at x + 1 + _DisX.
        Vector2 _pos = new Vector2(_transform.position.x + 1, 2.73f);

        while (i < _MaxEarth)
        {
            i++;

            _pos.x += _DisX;

            yield return new WaitForSeconds(_TimeDis);
            ObjectPoolManager.CreatePooled(_Earth, _pos, _quaternion);
        }
    }
}
