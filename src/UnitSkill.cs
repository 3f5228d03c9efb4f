/*
 * Base skill cycle for units: after an initial _TimeDelay, a subclass calls RepareForSkill, which
 * stops firing and movement, plays the skilloho animation, calls the overridable CashNow partway
 * through the clip, then restores everything and waits _TimeDelay again. _Delay is true whenever a
 * cast may not begin.
 */
using UnityEngine;
using System.Collections;

public class UnitSkill : MonoBehaviour
{

    public float _PercentWailtForSkill = 100;

    public SpriteMelee _SpriteMelee;
    public Animator _Animator;
    public AIMove _AIMove;
    public UnitAttack _UnitAttack;

    public float _TimeDelay;
    public AnimationClip _SkillClip;

    private float _wailtForskillTime;
    private float _endSkillTime;

    protected bool _Delay = true;
    private RuntimeAnimatorController _runAnimator;

    protected virtual void Start()
    {
        _runAnimator = _Animator.runtimeAnimatorController;

        // Splits the clip at _PercentWailtForSkill: a 2 second clip at 40 gives 0.8 seconds before
        // CashNow and 1.2 after, while the default 100 casts at the clip's end.
        _wailtForskillTime = (_SkillClip.length / 100) * _PercentWailtForSkill;
        _endSkillTime = _SkillClip.length - _wailtForskillTime;

        StartCoroutine("CashFirstSkill");
        Invoke("CashFirstSkill", _TimeDelay);
    }

    private IEnumerator CashFirstSkill()
    {
        yield return new WaitForSeconds(_TimeDelay);
        _Delay = false;
    }

    public void Slow(float x)
    {
        // Repeated calls compound: two calls with x = 2 make both waits four times as long.
        _wailtForskillTime = _wailtForskillTime * x;
        _endSkillTime = _endSkillTime * x;
    }

    public virtual void RepareForSkill()
    {
        // A unit carrying SleepPoint does not start the cycle, and _Delay stays false.
        if (_AIMove.GetComponent<SleepPoint>() == null)
        {
            _Delay = true;
            StartCoroutine("Cash");
        }
    }

    private IEnumerator Cash()
    {
        _SpriteMelee._stopFire++;
        // If the animator's controller has changed since Start, the animation and CashNow are
        // skipped, but the stop-fire and movement counters still balance.
        if (_Animator.runtimeAnimatorController == _runAnimator)
        {
            _Animator.SetBool("skilloho", true);
        }
        _AIMove.ChangeSkillTopMove(1);
        yield return new WaitForSeconds(_wailtForskillTime);

        if (_Animator.runtimeAnimatorController == _runAnimator)
        {
            CashNow();
        }

        yield return new WaitForSeconds(_endSkillTime);


        if (_Animator.runtimeAnimatorController == _runAnimator)
        {
            _Animator.SetBool("skilloho", false);
        }

        _AIMove.ChangeSkillTopMove(-1);
        _SpriteMelee._stopFire--;

        yield return new WaitForSeconds(_TimeDelay);
        _Delay = false;
    }

    protected virtual void CashNow()
    {

    }

    // i want see skill unit when show untit in shop
    public void EnableInShop()
    {
        if (_Animator.GetBool("skilloho") == false)
        {
            StartCoroutine("ShowSkill");
        }
    }

    private IEnumerator ShowSkill()
    {
        _Animator.SetBool("skilloho", true);
        _AIMove._SkillingInShop = true;
        yield return new WaitForSeconds(_SkillClip.length);
        _Animator.SetBool("skilloho", false);
        _AIMove._SkillingInShop = false;
    }
}
