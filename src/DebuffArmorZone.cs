/*
 * After the base handling, removes any BuffArmorPoint from nearby targets and attaches a pooled
 * effect to them.
 */
using UnityEngine;

public class DebuffArmorZone : ZoneSkill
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
        base.ActionOnTargets(target);

        // No effect is shown on layer-12 targets when enemies are the side being hit.
        if(targetTag == "Enemy" && target.layer == 12){}
        else
        {
            // Parented so the effect follows the target.
            GameObject cloneEffect = ObjectPoolManager.CreatePooled(_Effect, target.transform.position, Quaternion.identity);
            cloneEffect.transform.parent = target.transform;
        }

        if (target.GetComponent<BuffArmorPoint>())
        {
            Destroy(target.GetComponent<BuffArmorPoint>());
        }
    }

    protected override void SetSetting()
    {
        base.SetSetting();
        // The warning checks the old value before setting.range replaces it.
        if (arange == 0)
            Debug.LogWarning("range = 0");
        arange = setting.range;
    }

}
