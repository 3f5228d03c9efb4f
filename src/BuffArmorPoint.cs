/*
 * Raises a unit's armour buff by AmountBuffFPercent percent of its armour for as long as this
 * SkillPoint lives, optionally with a pooled effect under the unit's first child. On enemies, the
 * effect sprite is hidden while the unit is on layer 12. When the point ends, an effect gets 1.267
 * s to play out before the component removes itself, and OnDestroy takes the buff off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BuffArmorPoint : SkillPoint
{
    public float AmountBuffFPercent;
    public GameObject _Effect;
    public bool _ChangeSprite;
    bool _isPlayer = true;

    InforUnitBar info;
    float oldArmor;
    float _armor;
    GameObject _effect;
    Animator _effectAnimator;
    GameObject _gameObject;
    bool _haveEffect;
    SpriteRenderer _effectSpriteRenderer;

    protected override void Start()
    {
        info = GetComponent<InforUnitBar>();
        _gameObject = gameObject;
        
        // For example, armour 40 at 25 percent gives 10, which is added to the buff after
        // rounding.
        _armor = info.armor * AmountBuffFPercent / 100;
        info._BuffArmor += MathP.Rounding(_armor);

        if (_Effect)
        {
            if (CompareTag("Enemy"))
            {
                _isPlayer = false;
            }
            _effect = ObjectPoolManager.CreatePooled(_Effect, transform.position, Quaternion.identity);
            _effectAnimator = _effect.GetComponent<Animator>();
            _effectSpriteRenderer = _effect.GetComponent<SpriteRenderer>();
            if (_ChangeSprite)
            {
                StartCoroutine("ChangeSprite");              
            }
            _effect.transform.parent = transform.GetChild(0);
            _haveEffect = true;
        }

        base.Start();
    }

    void FixedUpdate()
    {
        if (_haveEffect && !_isPlayer)
        {
            if (_gameObject.layer == 12)
            {
                _effectSpriteRenderer.enabled = false;
            }
            else 
            {
                _effectSpriteRenderer.enabled = true;
            }
        }
    }

    IEnumerator ChangeSprite()
    {
        yield return new WaitForSeconds(0.44f);
        _effectAnimator.SetBool("d", true);
    }

    protected override void RepareToDead()
    {
        if (_effect)
        {
            StartCoroutine("WailtDead");
        }
        else
        {
            base.RepareToDead();
        }
    }

    IEnumerator WailtDead()
    {
        yield return new WaitForSeconds(1.267f);
        Destroy(this);
    }

    void OnDestroy()
    {
        // The effect goes back to the pool only while it is active and no scene change is
        // underway. Its renderer is re-enabled first so a reused copy does not start hidden.
        if (_effect && _effect.activeInHierarchy && !ApLoadLevel.ChangeScene)
        {
            _effectSpriteRenderer.enabled = true;
            ObjectPoolManager.DestroyPooled(_effect);
            _effect = null;
        }
        info._BuffArmor -= MathP.Rounding(_armor);       
    }

}
