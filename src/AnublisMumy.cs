/*
 * Curses a target unit into a mummy. Active makes the target immune, stops its firing and movement
 * through counters, and starts Transer. After a short delay, Transer shows the target's health bar
 * and deals half the given damage every half second for about 3.5 seconds. If the target died, it
 * spawns a "mummy" unit on the side opposite the target; if the target survived, it undoes the
 * counters and immunity. It then plays the closing animation and returns its parent object to the
 * pool, while Deactival can hide the target's sprite and animator in the meantime.
 */
using UnityEngine;
using System.Collections;

public class AnublisMumy : MonoBehaviour {
    public Animator _Animator;
    public GameObject _Mummy;

    private InforUnitBar _target;
    private Animator _targetAnimator;
    private SpriteRenderer _spriteRenderer;
    private Animator _animator;
    private AIMove _aimove;
    private AnimationClip _oldAttackClip;
    private SpriteMelee _spriteMelee;
    private bool _air;
    private bool _dead;
    private float _oldSpeed;
    private int _level;
    private float _damage;
    private bool _isAI;
    private InforUnitBar _targetInfo;
    private Quaternion _createRo;

    public void Active(InforUnitBar target, float damage,int level, Quaternion rotation, PlayerData data)
    {
        // A Player-tagged target means the mummy spawned later must join the Enemy side, and vice
        // versa.
        if (target.CompareTag("Player"))
        {
            _isAI = true;
        }
        else
        {
            _isAI = false;
        }

        _level = level;
        _createRo = rotation;
        _target = target;
        _damage = damage;
        // The target's visuals live on its first child, so the Animator, SpriteMelee and
        // SpriteRenderer are read from there.
        Transform curUnit = _target.transform.GetChild(0);

        _targetInfo = curUnit.parent.GetComponent<InforUnitBar>();
        _animator = curUnit.GetComponent<Animator>();
        _spriteMelee = curUnit.GetComponent<SpriteMelee>();
        _spriteRenderer = curUnit.GetComponent<SpriteRenderer>();
        _aimove = _target.GetComponent<AIMove>();

        _targetInfo.Properties.Immu = true;

        // These are counters, so effects can overlap. Each increment here is matched by a
        // decrement in Transer if the target survives.
        _spriteMelee._stopFire++;
        _spriteMelee.ChangeAnimination(1);

        _aimove._Stun++;

        StartCoroutine("Transer");
    }

    IEnumerator Transer()
    {
        yield return new WaitForSeconds(1.167f);
        _Animator.SetInteger("mummy", 1);
        float startTime = Time.time;
        _targetInfo.healthBarObjBG.SetActive(true);
        _targetInfo.healthBarObj.SetActive(true);

        Transform healthTran = _targetInfo.healthBarTran;
        // Both health bar parts are placed at local (0, 1) on the target.
        Vector3 pos = new Vector2(0,1);
        _targetInfo.healthBarTranBG.localPosition = pos;
        healthTran.localPosition = pos;

        // The loop checks before each 0.5 s wait, so about seven ticks land. With damage 20 that
        // is about 7 × 10 = 70 in total.
        while (Time.time - startTime < 3.5f)
        {
            yield return new WaitForSeconds(.5f);
            MathP.PhysicNearDamage(_damage / 2, _target, false, false);
        }
        
        // Unity's null test is true once the target object has been destroyed, so this branch
        // means the target died during the curse.
        if (!_target)
        {
            // The mummy's stats come from the "mummy" card at the level passed to Active.
            CardInventory _Info = new CardInventory("mummy", _level, false);

            GameObject _Unit = Instantiate(_Mummy, transform.position, _createRo) as GameObject;
            AIMove _move = _Unit.GetComponent<AIMove>();
            _move.OriginArange = _Info.range;
            _move.speed = _Info.durationSpeed;

            if (_isAI)
            {
                _Unit.layer = 9;
                _move.mask.value = 256;
                _move.targetTag = "Player";
                _Unit.tag = "Enemy";
            }
            else
            {
                _move.targetTag = "Enemy";
                _Unit.tag = "Player";
            }

            UnitAttack _attack = _Unit.GetComponent<UnitAttack>();
            _attack.damage = MathP.Rounding(_Info.power);

            InforUnitBar _infoH = _Unit.GetComponent<InforUnitBar>();
            _infoH.maxHP = _Info.maxHP;
            _infoH.defense = MathP.Rounding(_Info.defense);
            _infoH.armor = MathP.Rounding(_Info.armor);
            _infoH.magicRes = MathP.Rounding(_Info.magicRes);

            SpriteMelee curSprite = _Unit.transform.GetChild(0).GetComponent<SpriteMelee>();
            curSprite.idieTime = _Info.idieTime;
        }
        else
        {
            // This restores what Deactival switched off and undoes the stun, fire stop and
            // immunity set in Active.
            _animator.enabled = true;
            _spriteRenderer.enabled = true;
            _spriteMelee._stopFire--;
            _spriteMelee.ChangeAnimination(-1);

            _aimove._Stun--;
            _targetInfo.Properties.Immu = false;
        }

        _Animator.SetInteger("mummy", 2);
        yield return new WaitForSeconds(.933f);
        // The parent object is what gets pooled, not this component's own object.
        ObjectPoolManager.DestroyPooled(transform.parent.gameObject);
    }

    /// <summary>
    /// If Active has not run yet, _animator is null and nothing is hidden.
    /// </summary>
    public void Deactival()
    {
        if (_animator)
        {
            _animator.enabled = false;
            _spriteRenderer.enabled = false;
        }
    }
}
