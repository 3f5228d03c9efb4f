/*
 * Removes any BuffArmorPoint from nearby non-building targets and attaches a pooled effect that
 * follows each one. Buildings get neither the base handling nor the removal.
 */
using UnityEngine;

public class DebuffZone : ZoneSkill
{
    #region Pubilc member
    public GameObject _Effect;
    #endregion

    #region Private member
    private BuffArmorPoint[] buff;
    #endregion

    protected override void Start()
    {
        base.Start();
        GetAllTargetNear();
        Initialize();
    }

    protected override void ActionOnTargets(GameObject target)
    {
        if(!target.GetComponent<InforUnitBar>().Properties.Building)
        {
        base.ActionOnTargets(target);

        // No effect on layer-12 targets when enemies are the side being hit.
        if (targetTag == "Enemy" && target.layer == 12) { }
        else
        {
            GameObject cloneEffect = ObjectPoolManager.CreatePooled(_Effect, target.transform.position, Quaternion.identity);
            cloneEffect.transform.parent = target.transform;
        }

        if (target.GetComponent<BuffArmorPoint>())
        {
            Destroy(target.GetComponent<BuffArmorPoint>());
        }
        }
    }

    protected override void SetSetting()
    {
        base.SetSetting();
        // The zone's reach always comes from the skill setting.
        arange = setting.range;
    }

}
