/*
 * A ballista arrow that, on a hit, spawns an explosion half a unit below itself and deals ranged
 * physical damage. The damage is halved against AntiRanger targets and multiplied by five against
 * buildings, so 40 damage on an AntiRanger building gives 40 / 2 × 5 = 100. ReSetTarget aims 13
 * units ahead on the bullet's side, to the right for player bullets and to the left otherwise, and
 * keeps the old target's height.
 */
using UnityEngine;

public class BalistarBullet : arrows
{
    protected override void DestroyArrow(InforUnitBar info)
    {
        Vector3 position = new Vector3(this.tran.position.x, this.tran.position.y - 0.5f, this.tran.position.z);
        Quaternion rotation = info.transform.rotation;
        rotation *= Quaternion.Euler(0, 180f, 0);
        ObjectPoolManager.CreatePooled(this.ex, position, rotation);
        float amount = this.damage;
        if (info.Properties.AntiRanger)
        {
            amount /= 2f;
        }
        if (!info.Properties.Building)
        {
            MathP.PhysicRangeDamage(amount, info, true, false);
        }
        else
        {
            MathP.PhysicRangeDamage(amount * 5f, info, true, false);
        }
    }

    protected override void ReSetTarget()
    {
        if (CompareTag("PlayerBullet"))
        {
            this.targetPos = new Vector3(this.tran.position.x + 13f, this.targetPos.y, this.targetPos.z);
        }
        else
        {
            this.targetPos = new Vector3(this.tran.position.x - 13f, this.targetPos.y, this.targetPos.z);
        }
    }
}
