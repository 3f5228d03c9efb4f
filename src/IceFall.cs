/*
 * A falling ice projectile, rotated -135° about z for enemy bullets and -45° otherwise.
 * ActionOnTar gives a qualifying target an IceFallPoint with IceWall and a lifetime of s[0]. On
 * the ground the projectile spawns _Exp at height _ExpPos and returns to the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class IceFall : forwardBu
{
    public GameObject IceWall;

    void Start()
    {
        if (CompareTag("EnemyBullet"))
        {
            transform.Rotate(0, 0, -135);
        }
        else
        {
            transform.Rotate(0, 0, -45);
        }
    }

    protected override void ActionOnTar(InforUnitBar t, forwardBu f, List<float> s)
    {
        // Targets that already have an IceFallPoint get no second one; SpecicalSkill units and
        // units without AIMove are also excluded.
        if (t.GetComponent<AIMove>() && !t.GetComponent<IceFallPoint>() && !t.GetComponent<SpecicalSkill>())
        {
            IceFallPoint icePoint = t.gameObject.AddComponent<IceFallPoint>();
            icePoint.IceWall = IceWall;
            icePoint.lifeTime = s[0];
        }
    }

    protected override void OnCollisionGround()
    {
        Vector3 expPos = new Vector3(transform.position.x, _ExpPos, transform.position.z);
        ObjectPoolManager.CreatePooled(_Exp, expPos, Quaternion.identity);
        ObjectPoolManager.DestroyPooled(gameObject);
    }
}
