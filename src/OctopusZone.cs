/*
 * Spawns pooled hose units around a hero and stuns the hero and blocks its melee while they exist.
 * SetHeroSetting is the entry point: it raises the hero's stun and stop-fire counters and starts
 * CreateHose. Each hose keeps a reference back to this zone and reports its loss through
 * LostAHose, which counts _HoseNumber down and starts DisableSkill at zero. DisableSkill either
 * passes HeroDie on to the remaining hoses when the hero is dead, or restores the counters after a
 * short delay before destroying the zone.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OctopusZone : MonoBehaviour {
	public GameObject _Hose;
	public float _LifeTime = 7f;
	public int _HoseNumber = 3;
	SpriteMelee _spriteMelee;
	Animator _animator;
	AIMove _moveControl;
	Transform _hero;
	string _tag;
	List<GameObject> _hoses = new List<GameObject>();
	Quaternion _rotation = Quaternion.identity;
	bool _heroLive = true;

	void SetHeroSetting (Transform hero) {
		if(hero.CompareTag("Player")){
			// (0,1,0,0) is a 180 degree turn about Y, which mirrors the hoses for a Player hero.
			_rotation = new Quaternion(0, 1f, 0f, 0f);
		}else{
			_rotation = Quaternion.identity;
		}
		transform.position = hero.position;
		_tag = hero.tag;
		_hero = hero;
		_spriteMelee = hero.GetComponentInChildren<SpriteMelee>();
		_moveControl = hero.GetComponent<AIMove>();
		_animator = hero.GetComponentInChildren<Animator>();
		// These are counters that DisableSkill lowers again on its living-hero branch, so the two
		// sides must stay paired.
		_moveControl._Stun++;
		_spriteMelee._stopFire++;
		StartCoroutine(CreateHose());
	}

	IEnumerator CreateHose(){
		Vector2 pos = Vector2.zero;
		// The first hose goes at a fixed offset in front of the hero. The others go at a random x
		// between the hero and the opposing base.
		int sp = _HoseNumber;
		float maxX = 0f;
		if(_hero.CompareTag("Player")){
			maxX = GameObject.Find("baseE").transform.position.x;
			pos = new Vector2(_hero.position.x - 0.5f, _hero.position.y + 1.25f);
		}else{
			maxX = GameObject.Find("base").transform.position.x;
			pos = new Vector2(_hero.position.x + 0.5f, _hero.position.y + 1.25f);

		}
		OctoposHose hose = ObjectPoolManager.CreatePooled(_Hose, pos, _rotation).GetComponent<OctoposHose>();
		hose.OctopusZone = this;
		hose.LifeTime = _LifeTime;
		hose.Enable();
		_hoses.Add(hose.gameObject);
		InforUnitBar info = hose.GetComponent<InforUnitBar>();
		info.hadDie = false;
		info._IsPool = true;
		info.Properties.Immu = true;
		info.maxHP = 500;
		info.tag = _tag;
		// Hoses that do not belong to the Player go on layer 9.
		if(_tag != "Player"){
			info.gameObject.layer = 9;
		}
		sp--;
		// With _HoseNumber 3, one hose spawns at once and the loop runs twice, waiting 0.2 s after
		// each spawn. With 1, the loop never runs.
		while(sp > 0){
			sp--;
			pos = new Vector2(Random.Range(_hero.position.x, maxX), _hero.position.y + 1.25f);
			hose = ObjectPoolManager.CreatePooled(_Hose,pos, _rotation).GetComponent<OctoposHose>();
			hose.OctopusZone = this;
			hose.LifeTime = _LifeTime;
			hose.Enable();
			_hoses.Add(hose.gameObject);
			info = hose.GetComponent<InforUnitBar>();
			info.hadDie = false;
			info._IsPool = true;
			info.Properties.Immu = true;
			info.maxHP = 500;
			info.tag = _tag;
			if(_tag != "Player"){
				info.gameObject.layer = 9;
			}
			yield return new WaitForSeconds(0.2f);
		}
	}

	void HeroDie(){
		_heroLive = false;
		StartCoroutine("DisableSkill");
	}

	public void LostAHose(GameObject hose){
		_HoseNumber--;
		_hoses.Remove(hose);
		// _HoseNumber doubles as the count of live hoses, so the skill ends only when it reaches
		// exactly zero.
		if(_HoseNumber == 0){
			StartCoroutine("DisableSkill");
		}
	}

	IEnumerator DisableSkill(){
		// When the hero is dead the zone is destroyed at once, and the hero's stun and stop-fire
		// counters are not lowered.
		if(!_heroLive){
			if(_hoses.Count != 0){
				foreach (var _hose in _hoses)
				{
					_hose.GetComponent<OctoposHose>().HeroDie();
				}
			}
			Destroy(gameObject);
		}else{
			// When the hero is alive, it is released after 0.767 s and its animator's "skill"
			// value is set to 4.
			yield return new WaitForSeconds(0.767f);
			_moveControl._Stun--;
			_spriteMelee._stopFire--;
			_animator.SetInteger("skill", 4);
			Destroy(gameObject);
		}
	}
}
