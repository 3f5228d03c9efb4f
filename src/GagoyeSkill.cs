/*
 * When the bullet ends, spawns _Skill from the pool at its x and a fixed height. It is immune,
 * with 400 max HP and this bullet's tag; non-Player copies go to layer 9.
 */
using UnityEngine;

public class GagoyeSkill : BasicBullet {

	public GameObject _Skill;

	protected override void OnDes ()
	{
		InforUnitBar _info = ObjectPoolManager.CreatePooled(_Skill, new Vector2(transform.position.x,1.694f), transform.rotation).GetComponent<InforUnitBar>();
		_info.Properties.Immu = true;
		_info.maxHP = 400;
		_info.tag = tag;
		if(!CompareTag("Player")){
			_info.gameObject.layer = 9;
		}
	}
}
