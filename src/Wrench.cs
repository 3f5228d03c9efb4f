/*
 * Arrow whose _Wrench child is held unrotated every frame, returning to the pool on touching the
 * ground.
 */
using UnityEngine;

public class Wrench : arrows
{
	public Transform _Wrench;

	override protected void Update()
	{
		_Wrench.rotation = Quaternion.identity;
		base.Update();
	}

	override protected void OnCollisionGround()
	{
		base.OnCollisionGround();
		ObjectPoolManager.DestroyPooled(gameObject);
	}

	override protected void OnDesBullet(InforUnitBar info)
	{
		base.OnDesBullet(info);

	}
}
