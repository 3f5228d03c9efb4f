/*
 * A pooled stun effect: StartSkill deals physical damage to the target in info[1] and, when the
 * stun conditions hold, attaches itself to that target for _StunTime seconds while raising its
 * stun and stop-fire counters, which OnDisable lowers again when the object goes back to the pool.
 */
using UnityEngine;
using System.Collections;

public class StunPoint : MeleeSkill {

	public float _StunTime = 3;
    public bool _IsBerseker = true;

    public Animator ani;
    public SpriteRenderer sprite;
    private SpriteMelee _spriteMelee;

    private Animator unitAni;

    void OnEnable()
    {
        // Pooled instances come back hidden; the visuals show only once a stun is applied.
        ani.enabled = false;
        sprite.enabled = false;
    }

    protected override void StartSkill()
    {
        if (unitAtk)
        {
            unitAni = unitAtk.GetComponentInChildren<Animator>();
            MathP.PhysicNearDamage(unitAtk.damage + unitAtk._BuffDamage, info[1], true, false);
        }

        StartCoroutine(End());
    }

    private IEnumerator End()
    {

        // A non-berserker always stuns; a berserker stuns only when the attacker's animator is
        // attacking, not relaxed, with type above 75, and the target is not immune.
        if (_IsBerseker == false || (unitAni.GetBool("attackNow") == true && unitAni.GetBool("relax") == false && unitAni.GetInteger("type") > 75 && info[1].Properties.Immu == false && _IsBerseker == true))
        {
            if (info[1] != null)
            {
                _spriteMelee = info[1].GetComponentInChildren<SpriteMelee>();

                info[1].GetComponent<AIMove>()._Stun++;
                _spriteMelee._stopFire++;
                _spriteMelee.ChangeAnimination(1);

                // A stun of the same name already on the target goes back to the pool first,
                // running its OnDisable, so the new stun replaces it rather than stacking.
                if (info[1].transform.FindChild(name))
                {
                    ObjectPoolManager.DestroyPooled(info[1].transform.FindChild(name).gameObject);
                }

                transform.parent = info[1].transform;
                ani.enabled = true;
                sprite.enabled = true;

                yield return new WaitForSeconds(_StunTime);
                ObjectPoolManager.DestroyPooled(gameObject);
            }
            else
            {
                Debug.LogWarning("not stun");
                ObjectPoolManager.DestroyPooled(gameObject);
            }

        }
        else
        {
            ObjectPoolManager.DestroyPooled(gameObject);
        }
    }

    void OnDisable()
    {
        if (info[1] != null && _spriteMelee != null)
        {
            ani.enabled = false;
            sprite.enabled = false;
            info[1].GetComponent<AIMove>()._Stun--;
            _spriteMelee._stopFire--;
            _spriteMelee.ChangeAnimination(-1);
            // Clearing the reference keeps the counters from being lowered twice for one stun.
            _spriteMelee = null;
        }
    }
}
