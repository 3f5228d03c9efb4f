/*
 * A gift that releases a cat. SetUp faces it left or right and gives it a bullet tag.
 * EnableCollider starts movement after the opening clip ends, and Update then moves it at 4 units
 * per second. When it hits a unit, it stops, plays "oho" and disables its collider. It stuns a
 * target that is present and not immune for _DesCat's length, then returns to the pool.
 */
using UnityEngine;
using System.Collections;

public class Cat : GiftOpen
{
    public AnimationClip _OpenGift;
    public AnimationClip _DesCat;
    public Animator _Animator;
    
    private Transform _tranform;
    private bool _allowMove;

    protected override void Start()
    {
        base.Start();
        _tranform = transform;
    }

    protected override void SetUp()
    {
        _allowMove = false;

        Quaternion rotation = Quaternion.identity;
        
        if(_Left)
        {
            // When _Left is set, the 180° turn about y makes right point to negative x, so moving
            // by −right goes toward positive x.
            rotation.eulerAngles = new Vector3(0, 180, 0);
            tag = "PlayerBullet";
        }
        else
        {
            tag = "EnemyBullet";
        }

        transform.rotation = rotation;
    }

    protected override void EnableCollider()
    {
        base.EnableCollider();
        _Animator.SetBool("oho", false);
        // Movement waits for the gift-opening clip to finish.
        Invoke("AllowMove", _OpenGift.length);
    }

    void AllowMove()
    {
        _allowMove = true;
    }

    void Update()
    {
        if (_allowMove)
        {
            _tranform.position -= _tranform.right * 4f * Time.deltaTime;
        }
    }

    void OnDesBullet(InforUnitBar info)
    {
        _allowMove = false;
        _Animator.SetBool("oho", true);
        // Turning off the collider keeps one cat from hitting more than once.
        GetComponent<Collider2D>().enabled = false;
        StartCoroutine("DesCat", info);
    }

    IEnumerator DesCat(InforUnitBar info)
    {
        // A destroyed or immune target is not stunned, and the cat returns to the pool at once.
        if(info && !info.Properties.Immu)
        {
            SpriteMelee _spriteMelee = info.GetComponentInChildren<SpriteMelee>();
            AIMove _moveControl = info.GetComponent<AIMove>();

            // Each increment is matched by a decrement after the wait, so other stuns that overlap
            // this one stay counted.
            _moveControl._Stun++;
            _spriteMelee._stopFire++;
            _spriteMelee.ChangeAnimination(1);

            yield return new WaitForSeconds(_DesCat.length);

            _moveControl._Stun--;
            _spriteMelee._stopFire--;
            _spriteMelee.ChangeAnimination(-1);
        }

        ObjectPoolManager.DestroyPooled(gameObject);
    }
}
