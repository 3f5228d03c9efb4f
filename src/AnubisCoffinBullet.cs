/*
 * A coffin projectile built on StraightAhead that survives hits and drops a trail effect on the
 * ground line every 0.1 s. When it hits a unit that is not immune, not a building and not flying,
 * it spawns a pooled mummy on the target, passes it the skill's damage, level and rotation, tells
 * the skill it succeeded, and returns to the pool. Any other target reports failure to the skill,
 * and the coffin stops only at a Train; otherwise it keeps flying. The skill property must be set
 * before it hits anything.
 */
using System.Collections;
using UnityEngine;

public class AnubisCoffinBullet : StraightAhead
{
    public GameObject _Mummy;
    public GameObject _Effect;

    private IEnumerator CreateEffect()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            // The trail is turned to match the skill's facing: an identity skill rotation gives a
            // 180-degree turn about Y.
            if (this.skill._rotation == Quaternion.identity)
            {
                ObjectPoolManager.CreatePooled(this._Effect, new Vector2(transform.position.x, 1.202f), new Quaternion(0f, 1f, 0f, 0f));
            }
            else
            {
                ObjectPoolManager.CreatePooled(this._Effect, new Vector2(transform.position.x, 1.202f), new Quaternion(0f, 0f, 0f, 1f));
            }
        }
    }

    protected override void Awake()
    {
        // Keeps the coffin alive after hits so that only Des decides when it is removed.
        this._destroyOnhit = false;
        base.Awake();
    }

    protected override void Des(InforUnitBar info)
    {
        if (!info.Properties.Immu && (!info.Properties.Building && !info.Properties.Fly))
        {
            AnublisMumy mummy = ObjectPoolManager.CreatePooled(this._Mummy, info.transform.position, info.transform.rotation).GetComponentInChildren<AnublisMumy>();
            mummy.Active(info, this.skill._damage, this.skill._level, this.skill._rotation, PlayerData.Data);
            this.skill.Disable(true);
            ObjectPoolManager.DestroyPooled(gameObject);
        }
        else
        {
            this.skill.Disable(false);
            if (info.type == InforUnitBar.Type.Train)
            {
                ObjectPoolManager.DestroyPooled(gameObject);
            }
        }
    }

    protected override void Enable()
    {
        // The trail loop never ends by itself; it stops when the pooled object is deactivated,
        // which halts its coroutines.
        StartCoroutine("CreateEffect");
    }

    public AnubisCoffinSkill skill { get; set; }
}
