/*
 * A swirling boss bullet that, before the base hit handling runs, adds a BossHorusSkillPoint
 * carrying this bullet's effect prefab to each target that is neither a building nor immune.
 */
using UnityEngine;

public class BossHorusBullet : BulletSwirl
{
    public GameObject _Effect;

    protected override void OnDesBullet(InforUnitBar info)
    {
        if (!info.Properties.Building && !info.Properties.Immu)
        {
            BossHorusSkillPoint point = info.gameObject.AddComponent<BossHorusSkillPoint>();
            point._Effect = this._Effect;
        }
        base.OnDesBullet(info);
    }
}
