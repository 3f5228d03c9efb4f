/*
 * Base class for skills that act on units within a horizontal range. Awake calls SetSetting, which
 * reads duration, range and power from either the player's card list or the enemy base's skill
 * list. Start swaps the target side for EnemyZone zones and moves AI zones into place. Subclasses
 * then call GetAllTargetNear, which passes each matching target to ActionOnTargets. They may also
 * call Initialize, which parents the zone, plays its sound and starts the lifetime timer that ends
 * in DeadNow.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ZoneSkill : MonoBehaviour
{
	public float lifeTime = 3f;
	public string targetTag = "Player";
	public bool oneShoot = true;
	public AudioClip soundEffect;
	/// <summary>
	/// These four values are copied from the matched card in SetSetting and stay 0 when no card
	/// matches.
	/// </summary>
	protected float skillTimes{get;set;}
	protected float arange{get;set;}
	protected float power{get;set;}
	protected float cooldown{get;set;}
	public float posY;
	public bool isTower;
	public string skillName;
	protected Quaternion _itemRotation;
	/// <summary>
	/// When set, targets are sorted by distance before being handled, which matters to subclasses
	/// that cap how many they affect.
	/// </summary>
	protected bool _arangeTar;
	/// <summary>
	/// When false, card lookup, target scans, Initialize and item spawning all do nothing.
	/// </summary>
	protected bool activeZone = true;
	protected InteractionControl _interac;
	public bool AttackEnemySkill;
	protected CardInventory setting;
	protected bool PoolIns;
	protected Vector2 tranPos;
	bool _AIZone;
	bool _initialize;

	protected virtual void Awake ()
	{
		SetSetting ();
	}

	protected virtual void SetSetting()
	{
		if(activeZone){
			bool same = false;
			// An empty or null skill name quits the application.
			if(skillName == string.Empty || skillName == null){
				Debug.LogWarning("skill name");
				Application.Quit();
			}
			// Calling AIZone here also sets _AIZone, which Start reads later.
			if(!AIZone()){
				foreach (MyCard card in PlayerData.Data.mySkillCard)
				{
					if(card.cardName == skillName){
						same = true;
						setting = new CardInventory(card.cardName, card.level, true);
						break;
					}
				}
			}else{
				EnemyInstantiate enemy = GameObject.Find("baseE").GetComponent<EnemyInstantiate>();
				foreach (var en in enemy.skills)
				{
					if(skillName == en._SkillName){
						same = true;
						setting = new CardInventory(en._SkillName, en._SkillLevel, true);
						break;
					}
				}
			}
			// With no matching card, setting stays null and these values keep what they had
			// before.
			if(same){
				skillTimes = setting.durationSpeed;
				arange = setting.range;
				power = setting.power;
			}
		}
		// tranPos is a snapshot that GetAllTargetNear and SetAIPos refresh.
		tranPos = transform.position;
	}

	protected virtual void Start(){
		// "Player" becomes "Enemy", and any other tag becomes "Player".
		if(activeZone && CompareTag("EnemyZone")){
			if(targetTag == "Player"){
				targetTag = "Enemy";
			}else{
				targetTag = "Player";
			}
		}
		// _AIZone is only set when SetSetting runs its lookup, so subclasses that replace Awake or
		// SetSetting never reposition here.
		if(_AIZone){
			SetAIPos();
		}
	}

	protected virtual void Initialize(){
		// The guard stops repeated calls from restarting the timer or parenting the zone again.
		if(!_initialize){
			if(activeZone){
				_initialize = true;
				transform.parent = GameObject.Find("1Ground").transform.GetChild(0);
				_interac = Camera.main.GetComponent<InteractionControl>();
				transform.position = new Vector3(transform.position.x, transform.position.y, -6f);
				if(soundEffect != null){
					Camera.main.GetComponent<SoundControl>().PlayOneSound(soundEffect);
				}
				StartCoroutine(Dead());
			}
		}
	}

	protected virtual void Update ()
	{

	}

	IEnumerator Dead ()
	{
		yield return new WaitForSeconds(lifeTime);
		DeadNow();
	}

	protected virtual void DeadNow ()
	{
		Destroy(gameObject);
	}

	protected virtual void GetAllTargetNear ()
	{
		tranPos = transform.position;
		if(activeZone){
			GameObject[] all;
			all = GameObject.FindGameObjectsWithTag(targetTag);
			if(_arangeTar){
				all = MathP.SortTargetsByDistance(all, transform);
			}
			foreach (GameObject tar in all)
			{
				Vector2 pos = tar.transform.position;
				// Only horizontal distance counts: a zone at x 2 with arange 3 accepts targets
				// from x -1 to 5 at any height. Targets must also have InforUnitBar.
				if(Mathf.Abs(tranPos.x - pos.x) <= arange && tar.tag == targetTag && tar.GetComponent<InforUnitBar>()){
					// When AttackEnemySkill is set, immune targets are skipped.
					if(AttackEnemySkill){
						if(!tar.GetComponent<InforUnitBar>().Properties.Immu){
							ActionOnTargets(tar);				
						}
					}else{
						ActionOnTargets(tar);
					}
				}
			}
		}
	}

	protected GameObject CreateRandomPosition (GameObject item)
	{
		if(activeZone){
			float x = 0;
			// When oneShoot is off, x is picked at random within ±arange. The height is always
			// posY.
			if(!oneShoot){
				x = Random.Range(tranPos.x - arange, tranPos.x + arange);
			}else{
				x = tranPos.x;
			}
			Vector2 newPos = new Vector2(x, posY);
			if(PoolIns){
				return ObjectPoolManager.CreatePooled(item, newPos, _itemRotation);
			}else{
				return Instantiate(item, newPos, _itemRotation) as GameObject;
			}
		}
		// Returns null when the zone is inactive, so callers must check for it.
		return null;
	}

	protected virtual void ActionOnTargets(GameObject target){

	}

	/// <summary>
	/// This returns false, meaning a player cast, only when an object named after the skill has a
	/// SpellCard with _Cash set. It clears that flag as it goes, so the next zone for the same
	/// skill counts as AI unless the flag is set again.
	/// </summary>
	bool AIZone(){
		if(GameObject.Find(skillName)){
			SpellCard _card = GameObject.Find(skillName).GetComponent<SpellCard>();
			if(_card._Cash){
				_card._Cash = false;
				_AIZone = false;
				return false;
			}
		}
		_AIZone = true;
		return true;
	}

	protected virtual void SetAIPos(){
		print("set ai position");
		Vector2 pos = Vector2.zero;
		if(!isTower){
			Transform eBase = GameObject.Find("baseE").transform;
			// For a non-tower zone, a ray goes leftwards from the enemy base at height 1.3. Tower
			// zones cast a second ray rightwards from that hit with another mask.
			RaycastHit2D eHit = Physics2D.Raycast(new Vector2(eBase.position.x, 1.3f), -Vector2.right, Mathf.Infinity, 256);
			pos = eHit.point;
		}else{
			Transform eBase = GameObject.Find("baseE").transform;
			RaycastHit2D eHit = Physics2D.Raycast(new Vector2(eBase.position.x, 1.3f), -Vector2.right, Mathf.Infinity, 4352);
			RaycastHit2D eHit2 = Physics2D.Raycast(new Vector2(eHit.point.x, 1.3f), Vector2.right, Mathf.Infinity, 4608);
			pos = eHit2.point;
		}

		transform.position = new Vector2(pos.x, posY);
		// tranPos keeps the hit point rather than posY, so range checks use the hit's x.
		tranPos = pos;
	}
}
