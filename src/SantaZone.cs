/*
 * Moves a reindeer across the zone every frame and, on a repeating timer, drops pooled gifts that
 * carry damage, stun time and side, all taken from the hero. SetHeroSetting starts the drop timer
 * and schedules the zone's return to the pool after 4 s. OnDisable cancels the timer so a reused
 * instance does not keep dropping gifts.
 */
using UnityEngine;

public class SantaZone : MonoBehaviour {
	public Transform _Reindeer;
	public Vector2 _ReindeerPosition;
	public float _Speed;
	public GameObject _Gift;
	public Sprite[] _GiftSprites;
	public float _Delay;
	float _damage;
	bool _isPlayer;
	float _stunTime;

	void SetHeroSetting (Transform hero) {
		// The reindeer is reset to its start position because a pooled instance may still hold its
		// last position.
		_Reindeer.localPosition = _ReindeerPosition;
		transform.rotation = hero.rotation;
		// For example, hero damage 100 gives 80 per gift, and level 10 gives a stun of 3 s.
		_damage = (hero.GetComponent<UnitAttack>().damage * 0.8f);
		_stunTime = (hero.GetComponent<InforUnitBar>().level * 0.1f) + 2f;
		if(hero.CompareTag("Player")){
			_isPlayer = true;
		}else{
			_isPlayer = false;
		}
		// The first drop comes after 2 s and the rest every _Delay seconds, so drops only fall
		// between the 2 s mark and the 4 s pool return.
		InvokeRepeating("DropGift", 2f, _Delay);
		ObjectPoolManager.DestroyPooled(gameObject, 4f);
	}

	void DropGift(){
		// Gifts spawn at a fixed height of 3.5, under the reindeer's current x.
		SantaGift gift =ObjectPoolManager.CreatePooled(_Gift,new Vector2(_Reindeer.position.x, 3.5f), _Reindeer.rotation).GetComponent<SantaGift>();
		gift.Damage = _damage;
		gift.StunTime = _stunTime;
		gift.IsPlayer = _isPlayer;
		gift._Sprite.sprite = _GiftSprites[Random.Range(0, _GiftSprites.Length)];
	}

	void Update(){
		_Reindeer.localPosition = new Vector3(_Reindeer.localPosition.x + _Speed * Time.deltaTime, _Reindeer.localPosition.y);
	}

	void OnDisable(){
		CancelInvoke("DropGift");
	}
}
