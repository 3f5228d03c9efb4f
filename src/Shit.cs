/*
 * Gift that acts like a bullet: SetUp tags it as a player or enemy bullet depending on _Left.
 * OnDesBullet gives a non-immune unit a fresh SlowPoint at 90 percent and duration 999, then plays
 * "oho", turns off the collider and returns to the pool after the clip's length.
 */
using UnityEngine;

public class Shit : GiftOpen
{
    public AnimationClip _DesShit;
    public Animator _Animator;

    protected override void SetUp()
    {
        if(_Left)
        {
            tag = "PlayerBullet";
        }
        else
        {
            tag = "EnemyBullet";
        }
    }

    void OnDesBullet(InforUnitBar info)
    {
        if(!info.Properties.Immu)
        {
            if(info.GetComponent<SlowPoint>())
            {
                // An existing slow is destroyed first, so the new settings replace it rather than
                // add a second one.
                Destroy(info.GetComponent<SlowPoint>());
            }
            SlowPoint slowp = info.gameObject.AddComponent<SlowPoint>();
            slowp._Blue = false;
            slowp._SlowTime = 999;
            slowp._Percent = 90;
        }

        _Animator.SetBool("oho", true);
        GetComponent<Collider2D>().enabled = false;
        ObjectPoolManager.DestroyPooled(gameObject, _DesShit.length);
    }
}
