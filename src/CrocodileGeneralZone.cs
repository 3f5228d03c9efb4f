/*
 * Stuns and damages units in front of the caster, then releases them. Start shakes the background,
 * gathers nearby targets and starts two timers. EndSkill lifts the stun after lifeTime, and
 * DesEffect waits for the animation clip. Each timer bumps des, so whichever finishes second
 * destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CrocodileGeneralZone : ZoneSkill
{
    #region Pubilc member
    public Transform Rock;

    public AnimationClip aniTime;
    #endregion
    #region Private member
    private int des;
    private List<AIMove> aimove = new List<AIMove>();
    #endregion
    /// <summary>
    /// Overridden with an empty body, so the base Awake does not run.
    /// </summary>
    protected override void Awake()
    {
    }

    private void SetHeroSetting(Transform hero)
    {
        if (hero.tag == "Enemy")
        {
            Rock.Rotate(0, 180, 0);
            Rock.Translate(-2.8f, 0, 0);
            targetTag = "Player";
        }
        power = hero.GetComponent<UnitAttack>().damage * 2.5f;
        // Level 10 gives 0.1 × 10 + 2 = 3 seconds of stun.
        lifeTime = 0.1f * hero.GetComponent<InforUnitBar>().level + 2.0f;
        arange = 4.0f;

       
    }

    protected override void Start()
    {
        GameObject.Find("BG").GetComponent<Ground>().Earthquake(0.45f);
        tranPos = transform.position;

        GetAllTargetNear();
        StartCoroutine("EndSkill");
        StartCoroutine("DesEffect");
    }

    protected override void ActionOnTargets(GameObject target)
    {
        // Only units ahead of the zone are hit: to the right when enemies are targeted, to the
        // left when players are.
        if (targetTag == "Enemy")
        {
            if (target.transform.position.x > tranPos.x)
                AttackOnEnemy(target.GetComponent<AIMove>());
        }
        else
        {
            if (target.transform.position.x < tranPos.x)
                AttackOnEnemy(target.GetComponent<AIMove>());
        }
    }
    private IEnumerator EndSkill()
    {
        yield return new WaitForSeconds(lifeTime);
        foreach (AIMove m in aimove)
        {
            if (m)
            {
                // Each change mirrors one made in AttackOnEnemy, so the stun and animation
                // counters return to their earlier values; units destroyed in the meantime are
                // skipped.
                m.ChangeSkillTopMove(-1);
                m._Stun--;
                m.transform.GetChild(0).GetComponent<SpriteMelee>().ChangeAnimination(-1);
            }
        }
        des++;
        if (des == 2)
        Destroy(this.gameObject);

    }
    private IEnumerator DesEffect()
    {
        yield return new WaitForSeconds(aniTime.length);
        des++;
        if (des == 2)
            Destroy(this.gameObject);

    }
    private void AttackOnEnemy(AIMove move)
    {
        if (move)
        {

            var info = move.GetComponent<InforUnitBar>();
            // Immune units still take the damage below but are neither stunned nor tracked.
            if (!info.Properties.Immu)
            {
                move.ChangeSkillTopMove(1);
                move.enemy = null;
                move._Stun++;
                move.transform.GetChild(0).GetComponent<SpriteMelee>().ChangeAnimination(1);

                aimove.Add(move);
            }
            MathP.PhysicNearDamage(power, info, false, true);
        }
    }
    private void OnDestroy()
    {
    }
}
