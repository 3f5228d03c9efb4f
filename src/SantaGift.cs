/*
 * Drops a gift at _FallSpeed per second until it reaches height 1.6, then spawns a random
 * explosion at 1.65, hands it the stun time, rounded damage and side tag, and returns itself to
 * the pool.
 */
using UnityEngine;

public class SantaGift : MonoBehaviour
{
	public SpriteRenderer _Sprite;
	public float Damage{ get; set; }

	public float StunTime{ get; set; }

	public bool IsPlayer{ get; set; }

	public GameObject[] _Explo;
	public Transform _Tranform;
	public float _FallSpeed;

	void Update()
	{
		if (_Tranform.position.y > 1.6f)
			_Tranform.position = new Vector2(_Tranform.position.x, _Tranform.position.y - _FallSpeed * Time.deltaTime);
		else
		{
			SantaGiftExp exp = ObjectPoolManager.CreatePooled(_Explo[Random.Range(0, _Explo.Length)], new Vector2(_Tranform.position.x, 1.65f), Quaternion.identity).GetComponent<SantaGiftExp>();
			exp.StunTime = StunTime;
			exp.damage = MathP.Rounding(Damage);
			if (IsPlayer)
				exp.tag = "PlayerBullet";
			else
				exp.tag = "EnemyBullet";
			ObjectPoolManager.DestroyPooled(gameObject);
		}

	}
}
