/*
 * Totem cast by a fallen tower that acts on units within range 8 in three timed passes: damage,
 * then heal, then a damage buff. SetupTower must run before Start, because Start reads the power
 * from the stored TowerFallPoint. Buff switches targetTag between passes and increments
 * _AttackRepead, which ActionOnTargets reads to pick the effect. The object is destroyed after 2
 * seconds, after the 1.2 seconds of passes have ended.
 */
using UnityEngine;
using System.Collections;

public class TotemBullet : ZoneSkill {
	private TowerFallPoint _towerFallPoint;
	private int _AttackRepead;
	private float _power;

	protected override void Awake ()
	{
	}

	void  SetupTower ( TowerFallPoint info  ){
		_towerFallPoint = info;
		transform.position = info.transform.position;
	}

	protected override void Start(){
		arange = 8;
		_power = _towerFallPoint.TowerPower;

		Debug.Log("not set damae");
		StartCoroutine("Buff");
		Destroy (gameObject , 2f);
	}

	IEnumerator Buff(){
		// A left (player-side) tower damages enemies first, then heals and buffs players;
		// otherwise it damages players, then heals and buffs enemies.
		if (_towerFallPoint.Left) {
			targetTag = "Enemy";
			GetAllTargetNear () ;
			_AttackRepead ++;
			yield return new WaitForSeconds (0.4f);
			targetTag  = "Player";
			GetAllTargetNear ();
			_AttackRepead += 1 ;
			yield return new WaitForSeconds (0.8f);
			GetAllTargetNear () ;
		
		}else{
			targetTag = "Player";
			GetAllTargetNear () ;
			_AttackRepead ++;
			yield return new WaitForSeconds (0.4f);
			targetTag  = "Enemy";
			GetAllTargetNear ();
			_AttackRepead += 1;
			yield return new WaitForSeconds (0.8f);
			GetAllTargetNear () ;
		}
	}

	protected override void ActionOnTargets (GameObject  target  ){
		InforUnitBar infor = target.GetComponent<InforUnitBar> ();
		if (!infor.Properties.Building) {
		
			// Pass 0 deals magic damage to non-immune units; buildings are skipped in every pass.
			if (_AttackRepead == 0) {
				if(! infor.Properties.Immu)
				{
					MathP.MagicDamage(_power , infor ,false , false ,false);
					print ("hut mau");
				}
			}else if (_AttackRepead == 1) {
				// Heals half the power, e.g. power 30 heals MathP.Rounding(15); the result is
				// clamped to at most maxHP.
				infor.curHP += MathP.Rounding(_power/2);
				infor.curHP = Mathf.Clamp (infor.curHP , -1 , infor.maxHP );
				print("tang mau");

			}else {
				// Pass 2 and later add a buff of power/10, e.g. 3 for power 30, lasting 10.
				BuffDamagePoint _point = infor.gameObject.AddComponent<BuffDamagePoint> ();
				_point.AmountBuffFPercent = _power/10;
				_point.lifeTime = 10;
				_point.dying = true;
				print("tang dam");
			}
		}


	}



}
