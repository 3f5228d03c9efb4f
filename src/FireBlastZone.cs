/*
 * Tosses nearby units at or right of the zone into the air with the zone's power as damage, while
 * the inherited spawner emits bullets that live five times the zone's lifeTime.
 */
using UnityEngine;

public class FireBlastZone : CreateItemRandomZone
{
    #region Private member
    private float flyForce = 1.0f;
    #endregion

    protected override void Start()
    {
        base.Start();
        
        GetAllTargetNear();
        Initialize();

        GameObject.Find("BG").GetComponent<Ground>().Earthquake(1.0f);
    }

    protected override void ActionOnTargets(GameObject target)
    {
        // Units already being tossed and buildings are skipped, so each unit gets one toss.
        if (!target.GetComponent<TossEnemyPoint>() && !target.GetComponent<InforUnitBar>().Properties.Building)
        {
            if (target.transform.position.x >= transform.position.x)
            {
                var TossTarget = target.AddComponent<TossEnemyPoint>();
                // With the default flyForce of 1.0 this gives -0.25.
                TossTarget.flyForce = -flyForce * 0.25f;
                TossTarget.lifeTime = skillTimes;
                TossTarget.dying = true;
                TossTarget.damage = power;
            }
        }
    }

    protected override void SetItemInfo(GameObject item)
    {
        item.GetComponent<BasicBullet>().lifeTime = lifeTime * 5.0f;
    }
}
