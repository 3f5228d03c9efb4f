/*
 * Summons skeleton units for a hero. SetHeroSetting works out a count from the hero's level,
 * builds stats from the "NoFireBone" card at that level, starts one Rise coroutine per unit, and
 * schedules the zone's return to the pool after 2 s. Each Rise spawns a pooled rise effect at a
 * random x between the two bases, at the hero's height. After 1.75 s it creates a unit with the
 * card's stats on the hero's side.
 */
using UnityEngine;
using System.Collections;

public class bossfireundeadZone : MonoBehaviour {
	public GameObject _Bone;
	public GameObject _BoneRise;
	Transform Hero;
	Vector2 pos;
	CardInventory Info;

	void SetHeroSetting(Transform Hero){
		this.Hero = Hero;
		int level = Hero.GetComponent<InforUnitBar>().level;
		// For example, level 10 gives 4 + 2, so 6 units.
		int count = MathP.Rounding(4f + (0.2f * level));
		Info = new CardInventory("NoFireBone", level, false);
		// pos is not a point: x holds the "base" x and y holds the "baseE" x, and Rise uses the
		// pair as a random range.
		pos = new Vector2(GameObject.Find("base").transform.position.x, GameObject.Find("baseE").transform.position.x);
		while(count > 0){
			count--;
			StartCoroutine("Rise");
		}
		ObjectPoolManager.DestroyPooled(gameObject, 2f);
	}

	IEnumerator Rise(){
		Vector2 spawnPos = new Vector2(Random.Range(pos.x, pos.y), Hero.position.y);
		ObjectPoolManager.CreatePooled(_BoneRise, spawnPos, Hero.rotation);
		yield return new WaitForSeconds(1.75f);
		GameObject Unit = Instantiate(_Bone, spawnPos, Quaternion.identity) as GameObject;
		AIMove move = Unit.GetComponent<AIMove>();
		move.OriginArange = Info.range;
		move.speed = Info.durationSpeed;
		Unit.tag = Hero.tag;
		// Enemy-side units go on layer 9 with mask 256 and target "Player". Other units keep their
		// layer and mask and target "Enemy".
		if(Hero.CompareTag("Enemy")){
			Unit.layer = 9;
			move.mask.value = 256;
			move.targetTag = "Player";
		}else{
			move.targetTag = "Enemy";
		}

		UnitAttack at = Unit.GetComponent<UnitAttack>();
		at.damage = MathP.Rounding(Info.power);
		InforUnitBar infoH = Unit.GetComponent<InforUnitBar>();
		infoH.maxHP = Info.maxHP;
		infoH.defense = MathP.Rounding(Info.defense);
		infoH.armor = MathP.Rounding(Info.armor);
		infoH.magicRes = MathP.Rounding(Info.magicRes);
		Unit.transform.GetChild(0).GetComponent<SpriteMelee>().idieTime = Info.idieTime;
	}
}
