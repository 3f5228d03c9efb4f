/// <summary>
/// đạn xoắn ốc
/// </summary>
using UnityEngine;

/// <summary>
/// A weaving homing bullet. FixedUpdate turns it by _curWeavingSpeed while _weaving is set and
/// moves it along its forward axis. The repeating Weaving callback flips the turn direction a
/// random number of times, then aims the bullet at a random unit of the opposing tag. Destroy
/// spawns a BoomSimple blast and hides the bullet without deactivating it.
/// </summary>
public class BulletSwirl : MonoBehaviour
{
    public float _Speed = 5;
    public float _weavingSpeed = 10;
    public float _timeChange = 0.1f;
    public ParticleSystem _ParticleSystem;
    public SpriteRenderer _spriteRenderer;
    public CircleCollider2D _Collider;
    public GameObject _Exp;

    Transform _transform;
    bool _weaving;
    int _coundW;
    bool _lookEnemy;
    float _curWeavingSpeed;
    bool _moving;
    float _particleSystemRate;
    Vector3 _target;
    bool _typeTwo;

    public float _Damage { get; set; }

    void Awake()
    {
        _transform = transform;
        _particleSystemRate = _ParticleSystem.emissionRate;
        _ParticleSystem.GetComponent<Renderer>().sortingLayerName = "ground";
        // The repeat period is picked once, within _timeChange ± 0.1.
        InvokeRepeating("Weaving", 0, Random.Range(_timeChange - 0.1f, _timeChange + 0.1f));
    }

    /// <summary>
    /// Must be called on every reuse. It restores the collider, sprite and particle rate that
    /// Destroy turned off, and it resets all weaving state.
    /// </summary>
    public void Enable(float damage, bool typeTwo)
    {
        _Damage = damage;

        _Collider.enabled = true;
        _spriteRenderer.enabled = true;
        _ParticleSystem.emissionRate = _particleSystemRate;

        _moving = true;

        _typeTwo = typeTwo;

        // Type two aims roughly upward, with an x offset within ±1 and y one unit up. Otherwise
        // player bullets face up-right and enemy bullets face down-left.
        if (typeTwo)
        {
            _transform.LookAt(new Vector3(_transform.position.x + Random.Range(-1f, 1f), _transform.position.y + Random.Range(1f, 1f), _transform.position.z));
        }
        else
        {
            if (CompareTag("PlayerBullet"))
            {
                _transform.LookAt(new Vector3(_transform.position.x + 100, _transform.position.y + 100, _transform.position.z));
            }
            else
            {
                _transform.LookAt(new Vector3(_transform.position.x - 100, _transform.position.y - 100, _transform.position.z));
            }
        }
        _weaving = true;
        // The integer Range excludes its max, so the bullet makes 1 to 3 direction flips before it
        // homes.
        _coundW = Random.Range(1, 4);//số lần thay đổi hướng D:
        _lookEnemy = false;
        // With the default of 10, the starting rate falls between -90 and 110.
        _curWeavingSpeed = Random.Range(_weavingSpeed - 100, _weavingSpeed + 100);
    }

    void Weaving()
    {
        // Once _lookEnemy is set, this branch flips the sign on every later call. Type two keeps
        // wiggling; the other type stays straight because its rate is 0.
        if(_coundW > 0 || _lookEnemy)
        {
            _curWeavingSpeed = -_curWeavingSpeed;
            _coundW -= 1;
        }
        else
        {
            if (_weaving && !_lookEnemy)//nếu khay đến 0
            {
                _lookEnemy = true;
                _weaving = false;

                if (_typeTwo)
                {
                    // Type two keeps a gentler weave (100 becomes 40), which LookRo resumes half a
                    // second later.
                    _curWeavingSpeed /= 2.5f;
                }
                else
                {
                    _curWeavingSpeed = 0;
                }

                /// Tìm kiếm mục tiêu
                string targetTag = string.Empty;
                if (CompareTag("PlayerBullet"))
                {         
                    targetTag = "Enemy";  
                }
                else
                {
                    targetTag = "Player";
                }

                // If no unit has the tag, _target keeps its previous value, and only its z and y
                // are overwritten below.
                GameObject[] caster = GameObject.FindGameObjectsWithTag(targetTag);
                // Tìm mã nhân vát
                if (caster.Length > 0)
                {
                    Transform caster_s = caster[Random.Range(0, caster.Length)].transform;
                    _target = caster_s.position;
                }
                _target.z = _transform.position.z;
                _target.y = 0.5f;
                _transform.LookAt(_target);

                if(_typeTwo)
                {
                    Invoke("LookRo", 0.5f);
                }
            }
        }
    }

    void LookRo()
    {
        _weaving = true;
    }

    void FixedUpdate()
    {
        if(_moving)
        {
            if (_weaving)
            {
                _transform.Rotate(new Vector2(Time.deltaTime * _curWeavingSpeed, 0));
            }

            _transform.position += _transform.forward * Time.deltaTime * _Speed;
        }
    }

    void OnDisable()
    {
        _weaving = false;
    }

    protected virtual void OnDesBullet(InforUnitBar info)
    {
        Destroy();
    }

    protected virtual void OnCollisionGround()
    {
        Destroy();
    }

    protected virtual void Destroy()
    {
        if (_Exp)
        {
            // The blast sits at a fixed height of 1.99 under the bullet and damages the tag
            // opposite the bullet's own.
            BoomSimple boom = ObjectPoolManager.CreatePooled(_Exp, new Vector2(_transform.position.x, 1.99f), Quaternion.identity).GetComponent<BoomSimple>();
            if (CompareTag("PlayerBullet"))
            {
                boom._TargetTag = "Enemy";
                boom._Damage = _Damage;
                boom._LifeTime = 1.1f;
            }
            else
            {
                boom._LifeTime = 1.1f;
                boom._Damage = _Damage;
                boom._TargetTag = "Player";
            }
            boom.Enable();
        }

        // The object stays active but is hidden and stopped; Enable brings it back.
        _Collider.enabled = false;
        _spriteRenderer.enabled = false;
        _ParticleSystem.emissionRate = 0;

        _moving = false;
    }
}
