/*
 * Replaces the gift's normal reveal with a pooled explosion at the gift's x position and a fixed
 * height, aimed at the opposing side, then returns the gift itself to the pool.
 */
using UnityEngine;

public class GiftExplore : GiftOpen
{
    public GameObject _Exp;

	protected override void EnableCollider()
	{
        BoomSimple expBoom = ObjectPoolManager.CreatePooled(_Exp, 
                               new Vector2(transform.position.x, 1.99f), Quaternion.identity).GetComponent<BoomSimple>();

        // Only the target tag depends on the side: _Left hits "Enemy" and the other side hits
        // "Player", with the same damage and lifetime.
        if(_Left)
        {
            expBoom._TargetTag = "Enemy";
            expBoom._Damage = 100;
            expBoom._LifeTime = 1.1f;
        }
        else
        {
            expBoom._LifeTime = 1.1f;
            expBoom._Damage = 100;
            expBoom._TargetTag = "Player";
        }

        expBoom.Enable();
        ObjectPoolManager.DestroyPooled(gameObject);
    }
}
