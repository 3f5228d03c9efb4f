/*
 * Applies a timed skill to the unit it is attached to. On Start it makes the unit immune, adds one
 * to its movement stun and melee fire-stop counters, and switches its melee animation. The Attack
 * coroutine then deals magic damage after 0.4 seconds. If the unit dies, the shield effect is
 * removed and a death effect is spawned. If it survives, the shield stays until _LifeTime has
 * passed, every change is undone, and the component removes itself. LateUpdate pins the unit's x
 * position throughout.
 */
using UnityEngine;
using System.Collections;

public class BossHorusSubSkill : MonoBehaviour
{
    public float _Damage;
    public GameObject _Effect;
    public Animator _AnimatorSkill;
    public float _LifeTime;
    public GameObject _DeadEffect;

    SpriteMelee _spriteMelee;
    InforUnitBar _targetHealth;
    AIMove _moveControl;
    float _x;
    Transform _transform;


    void Start()
    {
        _spriteMelee = GetComponentInChildren<SpriteMelee>();
        _targetHealth = GetComponent<InforUnitBar>();
        _moveControl = GetComponent<AIMove>();
        _AnimatorSkill = GetComponent<Animator>();
        _transform = transform;

        _targetHealth.Properties.Immu = true;
        _moveControl._Stun += 1;
        _spriteMelee._stopFire += 1;
        _spriteMelee.ChangeAnimination(1);

        StartCoroutine("Attack");
    }

    IEnumerator Attack()
    {
        // _x is captured before the first wait, and LateUpdate writes it back every frame, so the
        // unit cannot move sideways until this component is destroyed.
        _x = _transform.position.x;
        yield return new WaitForSeconds(0.4f);
        MathP.MagicDamage(_Damage, _targetHealth, false, false, true);
        if (_targetHealth.curHP <= 0) //nếu hp đối tượng <= 0
        {
            ObjectPoolManager.DestroyPooled(_Effect.gameObject);
            ObjectPoolManager.CreatePooled(_DeadEffect, transform.position, Quaternion.identity);
        }
        else
        {
            //chưa chết

            //đợi hết thời gian thì huỷ khiên
            yield return new WaitForSeconds(_LifeTime - 0.4f);
            // The wait above subtracts the 0.4 s already spent, so a _LifeTime of 3 keeps the
            // shield for 3 s in total.
            ObjectPoolManager.DestroyPooled(_Effect.gameObject);
            Destroy(_AnimatorSkill);

            _moveControl._Stun -= 1;
            _spriteMelee._stopFire -= 1;
            _spriteMelee.ChangeAnimination(-1);
            _targetHealth.Properties.Immu = false;
        }


        Destroy(this);
    }

    void LateUpdate()
    {
        _transform.position = new Vector2(_x, _transform.position.y);
    }
}
