/*
 * A straight-flying projectile that spawns _Ice at ground level (y 0) below itself every
 * _CreateIceFrequency seconds while it moves. Hits never destroy it. When its disappear clip is
 * due to start (lifeTime minus the clip length), ChangeAnimination stops it, stops ice spawning,
 * zeroes its damage and sets the animator's "oho" flag.
 */
using UnityEngine;

public class BossIceDragonBullet : StraightAhead
{
    public Animator _Display;
    public AnimationClip _Disapear;
    public GameObject _Ice;
    public float _CreateIceFrequency;
    float _disapear;
    bool _allowCreateIce = true;
    bool _moving = true;

    void Start()
    {
        _disapear = _Disapear.length;
    }

    protected override void Enable()
    {
        _allowCreateIce = true;
        _moving = true;

        Invoke("ChangeAnimination", lifeTime - _disapear);
        InvokeRepeating("CreateIce", 0, _CreateIceFrequency);
    }

    protected override void Update()
    {
        if(_moving)
        base.Update();
    }

    void OnDisable()
    {
        CancelInvoke();
    }

    void CreateIce()
    {
        if(_allowCreateIce)
        {
            if (CompareTag("PlayerBullet"))
            {
                // Player bullets spawn ice with the identity rotation. Other bullets use a 180°
                // turn about Y, which mirrors the ice.
                ObjectPoolManager.CreatePooled(_Ice, new Vector2(tran.position.x, 0), new Quaternion(0, 0, 0, 1));
            }
            else
            {
                ObjectPoolManager.CreatePooled(_Ice, new Vector2(tran.position.x, 0), new Quaternion(0, 1, 0, 0));
            }
        }
    }

    protected override void Des(InforUnitBar info)
    {
        _destroyOnhit = false;
    }

    void ChangeAnimination()
    {
        damage = 0;
        _moving = false;
        _allowCreateIce = false;
        _Display.SetBool("oho", true);
    }
}
