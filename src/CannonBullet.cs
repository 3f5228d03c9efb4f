/*
 * Explodes into a one-second TowerShipZone at height 2 that carries the bullet's damage and
 * targets the opposite tag, then returns to the pool. It explodes when its flight stops, and also
 * on hitting a unit unless _HitGroundOnly is set.
 */
using UnityEngine;

public class CannonBullet : arrows
{
    public bool _HitGroundOnly { get; set; }

    protected override void DestroyArrow(InforUnitBar info)
    {
        if (!_HitGroundOnly)
        {
            Booom();
        }
    }

    protected override void OnStopFlight()
    {
        Booom();
    }

    void Booom()
    {
        TowerShipZone boom = ObjectPoolManager.CreatePooled(ex, new Vector2(tran.position.x, 2), Quaternion.identity).GetComponent<TowerShipZone>();
        boom.lifeTime = 1;
        boom._Damage = damage;
        if (CompareTag("PlayerBullet"))
        {
            boom.targetTag = "Enemy";
        }
        else
        {
            boom.targetTag = "Player";
        }
        ObjectPoolManager.DestroyPooled(gameObject);
    }
}
