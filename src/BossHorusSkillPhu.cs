/*
 * Runs a boss skill again each time it is off cooldown. FinishEnemy picks up to three units of the
 * opposite tag that are not immune and carry no EarthSpikeHornPoint. To each it attaches a
 * BossHorusSubSkill and an Animator using _Ani, with 1.5× attack damage and a lifetime equal to
 * _aniClip's length. It also parents a pooled effect to the unit and starts VibrateEnemy, which
 * shakes the unit's first child for that same length.
 */
using UnityEngine;
using System.Collections;

public class BossHorusSkillPhu : UnitSkill {

    public GameObject _DeadEffect;
    public GameObject _Effect;
    public RuntimeAnimatorController _Ani;
    public AnimationClip _aniClip;

    private float _minX;
    private float _maxX;

    private BossHorusSubSkill _FallSkill;

    private string _targetTag;

    protected override void Start()
    {
        // The target tag is the opposite of the attacker's tag.
        if (_UnitAttack.CompareTag("Player"))
        {
            _targetTag = "Enemy";
        }
        else
        {
            _targetTag = "Player";
        }

        base.Start();
    }

	void Update () {
        if (!_Delay)
        {
            RepareForSkill();
        }
    }

    public void FinishEnemy()
    {
        AIMove[] _units = FindObjectsOfType<AIMove>();

        // After the third match the loop breaks. With five valid units, only the first three in
        // FindObjectsOfType order are hit.
        int count = 3;

        for (int index = 0; index < _units.Length; index++)
        {
            if (count > 0)
            {
                // Every object with AIMove is expected to also have an InforUnitBar.
                InforUnitBar _enemy = _units[index].GetComponent<InforUnitBar>();

                if (!_enemy.Properties.Immu && !_units[index].GetComponent<EarthSpikeHornPoint>() && _units[index].CompareTag(_targetTag))
                {
                    // _FallSkill is overwritten on each match, so only the last one stays in the
                    // field.
                    _FallSkill = _units[index].gameObject.AddComponent<BossHorusSubSkill>();
                    Animator _ani = _units[index].gameObject.AddComponent<Animator>();
                    _ani.runtimeAnimatorController = _Ani;

                    _FallSkill._DeadEffect = _DeadEffect;
                    _FallSkill._LifeTime = _aniClip.length;
                    _FallSkill._Damage = _UnitAttack.damage * 1.5f;

                    GameObject _CreatedEffect = ObjectPoolManager.CreatePooled(_Effect, _units[index].transform.position, Quaternion.identity);
                    _CreatedEffect.transform.SetParent(_units[index].transform);
                    _FallSkill._Effect = _CreatedEffect;

                    // One shake coroutine runs per chosen unit, on its first child.
                    StartCoroutine("VibrateEnemy", _units[index].transform.GetChild(0).transform);

                    if (count == 1)
                        break;

                    count--;
                }
            }
        }
    }

    IEnumerator VibrateEnemy(Transform target)
    {
        float startTime = Time.time;
        // The starting local position is saved so each offset is applied from it and shakes do not
        // add up.
        Vector2 oldPos = target.localPosition;

        // The loop also stops early if the target is destroyed.
        while (Time.time - startTime < _aniClip.length && target)
        {
            yield return new WaitForSeconds(.03f);

            if (target)
            {
                // Every 0.03 s the child jumps to a random offset of up to ±0.06 on x and y.
                Vector3 randomValues = new Vector3(Random.Range(-.06f, .06f), Random.Range(-.06f, .06f), 0);
                target.localPosition = new Vector2(oldPos.x + randomValues.x, oldPos.y + randomValues.y);
            }
        }

        if (target)
            target.localPosition = oldPos;
    }
}
