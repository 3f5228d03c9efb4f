/*
 * A tentacle unit reporting to an OctopusZone. Enable starts Rise, which waits for the rise clip,
 * enters attack state 1, scans, and calls Die after LifeTime. FixedUpdate raycasts from height 1.3
 * toward the opposing side, ignoring "base"/"baseE". A hit starts AttackNow: a wind-up for the
 * length of the attack clip, 100 near physical damage, then a _TimeDelay cooldown.
 */
using UnityEngine;
using System.Collections;

public class OctoposHose : MonoBehaviour
{
    public Animator _Animator;
    public AnimationClip _AtkClip;
    public AnimationClip _RiseClip;
    public float _TimeDelay;
    public float _rangeAttack;

    bool _findEnemy;
    RaycastHit2D hit;
    Vector2 _shotPos;
    bool _heroDie;

    public float LifeTime { get; set; }

    public OctopusZone OctopusZone { get; set; }

    public void Enable()
    {
        // The ray origin is fixed here, so it does not follow later movement of the hose.
        _shotPos = new Vector2(transform.position.x, 1.3f);
        _findEnemy = false;
        StartCoroutine("Rise");
    }

    IEnumerator Rise()
    {
        _heroDie = false;
        yield return new WaitForSeconds(_RiseClip.length);
        _Animator.SetInteger("ohoAttack", 1);
        _findEnemy = true;

        yield return new WaitForSeconds(LifeTime);

        // Die returns the hose to the pool; OnDisable reports the loss to the zone.
        GetComponent<InforUnitBar>().Die();
    }

    public void HeroDie()
    {
        _heroDie = true;
        GetComponent<InforUnitBar>().Die();
    }

    void OnDisable()
    {
        if (!_heroDie)
        {
            // HeroDie sets _heroDie before dying, so that loss is not reported; Rise clears the
            // flag on the next Enable.
            OctopusZone.LostAHose(gameObject);
        }
    }

    IEnumerator AttackNow(InforUnitBar target)
    {
        // Clearing _findEnemy first stops FixedUpdate from starting a second attack during the
        // wind-up.
        _findEnemy = false;
        _Animator.SetInteger("ohoAttack", 2);
        yield return new WaitForSeconds(_AtkClip.length);
        MathP.PhysicNearDamage(100, target, true, false);
        _Animator.SetInteger("ohoAttack", 3);
        yield return new WaitForSeconds(_TimeDelay);
        _findEnemy = true;
    }

    void FixedUpdate()
    {
        if (_findEnemy)
        {
            if (CompareTag("Player"))
            {
                hit = Physics2D.Raycast(_shotPos, Vector2.right, _rangeAttack, 512);
            }
            else
            {
                hit = Physics2D.Raycast(_shotPos, -Vector2.right, _rangeAttack, 256);
            }
            if (hit)
            {
                if (hit.transform.name != "base" && hit.transform.name != "baseE")
                {
                    StartCoroutine("AttackNow", hit.transform.GetComponent<InforUnitBar>());
                }
            }
        }
    }
}
