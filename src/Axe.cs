/*
 * An axe projectile that tosses each non-immune unit it hits by adding a TossEnemyPoint with a
 * flyForce of -0.06, a 0.2 s life and the dying flag set. Enable sets the sprite's facing: enemy
 * axes keep the identity rotation, while player axes are turned 180 degrees about Y.
 */
using UnityEngine;

public class Axe : StraightAhead
{
    public Transform _Sprite;

    protected override void Des(InforUnitBar info)
    {
        if (!info.Properties.Immu)
        {
            TossEnemyPoint point = info.gameObject.AddComponent<TossEnemyPoint>();
            point.flyForce =-0.06f;
            point.lifeTime = 0.2f;
            point.dying = true;
        }
    }

    protected override void Enable()
    {
        if (CompareTag("EnemyBullet"))
        {
            this._Sprite.rotation = Quaternion.identity;
        }
        else
        {
            this._Sprite.rotation = new Quaternion(0f, 1f, 0f, 0f);
        }
    }
}
