/*
 * A dart that hovers before it launches. CreateBullet enables it, parents it to its owner unless
 * it is a special skill, and starts Appear, which marks it ready after 0.767 s. While inactive,
 * FixedUpdate bobs it at its fixed z, and UpDown flips the direction every 0.5 s. Once ready, the
 * dart launches through ActiveBullet when the owner unit has an enemy, or at once for a special
 * skill. After launch, FixedUpdate runs the SmartBullet movement that the empty Update skips.
 */
using UnityEngine;
using System.Collections;

public class ForestGuadianBullet : SmartBullet
{
    public GameObject _Exp;
    public Animator _Ani;
    public SpriteRenderer _sprite;
    public Sprite _originSprite;
    public CircleCollider2D _collider;

    Transform _owner;
    Transform _transformm;
    ForestGuardianSkillTwo _unit;
    Darts _darts;
    bool _active;
    bool _moveUp;
    bool _appear;
    float _z;
    bool _isSpecicalSkill;

    void Start()
    {
        ShootByRanger = true;
        DamageMagic = true;
        InvokeRepeating("UpDown", Random.Range(0, 0.5f), 0.5f);
    }

    void UpDown()
    {
        _moveUp = !_moveUp;
    }

    public void CreateBullet(Transform tran, ForestGuardianSkillTwo unit, Darts darts, float z, bool isSpecicalSkill = false)
    {
        _collider.enabled = true;
        _Ani.enabled = true;
        _z = z;
        _isSpecicalSkill = isSpecicalSkill;
        _transformm =transform;
        if(!isSpecicalSkill)//nếu không phải skill đặc biệt
        {
            _owner = tran;
            _unit = unit;
            _darts = darts;

            // Parenting makes the dart follow its owner while it hovers; ActiveBullet unparents it
            // at launch.
            transform.parent = _owner;
        }

        StartCoroutine("Appear");
    }

    void FixedUpdate()
    {
        if(!_active)
        {
            if(_appear)
            {
                if(!_isSpecicalSkill && _unit._Enemy)//nếu không phải skill đặc biệt
                {
                    // ActiveBullet clears _appear, so the dart is launched once.
                    StartCoroutine("ActiveBullet");
                }
                else if(_isSpecicalSkill)
                {
                    StartCoroutine("ActiveBullet");
                }
            }

            if (_moveUp)
            {
                // The drift is 0.2 units per second, so the dart moves about 0.1 per half-second
                // phase.
                _transformm.position = new Vector3(_transformm.position.x, _transformm.position.y + Time.deltaTime/5, _z);
            }
            else
            {
                _transformm.position = new Vector3(_transformm.position.x, _transformm.position.y - Time.deltaTime / 5, _z);
            }
        }
        else
        {
            base.Update();
        }
    }

    //override update
    protected override void Update() { }

    /// <summary>
    /// Special-skill darts get no target from ActiveBullet, so this picks a point at y 0.8 within 4
    /// units to either side. CreateBullet must run first because it sets _transformm.
    /// </summary>
    public void SetSpecSkill()
    {
        Target = new Vector2(Random.Range(_transformm.position.x-4, _transformm.position.x+4), 0.8f);
        _Ani.SetInteger("oho", 3);
        Enable();
    }

    IEnumerator Appear()
    {
        yield return new WaitForSeconds(0.767f);
        _appear = true;
    }

    IEnumerator ActiveBullet()
    {
        _appear = false;
        if (!_isSpecicalSkill)//nếu không phải skill đặc biệt
        {
            transform.parent = null;
            _unit._curDarts -= 1;
            _darts._SlotStatus = false;

            Target = _unit._Enemy.position;
            Enable();
        }

        // Animation state 1 plays on launch. After 0.4 s, state 2 starts and _active hands
        // movement to the base class.
        _Ani.SetInteger("oho", 1);

        yield return new WaitForSeconds(0.4f);
        _Ani.SetInteger("oho", 2);
        _active = true;
    }

    protected override void OnDisable()
    {
        // These flags are cleared so a pooled dart hovers again on its next CreateBullet.
        _active = false;
        _appear = false;

        base.OnDisable();
    }

    protected override void OnDesBullet(InforUnitBar health)
    {
        ObjectPoolManager.CreatePooled(_Exp, _transformm.position, Quaternion.identity);
        base.OnDesBullet(health);
    }

    void OnCollisionGround()
    {
        // On landing, the dart stops moving, shows its original sprite and returns to the pool
        // after 0.5 s.
        _collider.enabled = false;
        _Ani.enabled = false;
        _sprite.sprite = _originSprite;
        allowMove = false;
        ObjectPoolManager.DestroyPooled(gameObject, 0.5f);
    }
}
