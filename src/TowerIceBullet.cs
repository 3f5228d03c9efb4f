/*
 * Ice strike dropped at a tower's current target that damages and slows each unit once. SetupTower
 * places it at the target's x on the ground line, lights the tower's glow sprite, faces it by
 * side, and opens the collider for 0.5 seconds. At 1.333 seconds Destroy turns the glow off and
 * pools the object. OnDesBullet applies each hit.
 */
using UnityEngine;
using System.Collections.Generic;

public class TowerIceBullet : MonoBehaviour {
	public Collider2D _Collider;
	private float _damage;
	private SpriteRenderer _light;

	private List<InforUnitBar> _targetSlow = new List<InforUnitBar>( );

	void SetupTower(TowerFallPoint towerFallPoint){
		// Cancels timers left from a previous pooled use.
		CancelInvoke ();
		transform.position = new Vector2 (towerFallPoint.GetComponentInChildren<BaseAttack> ().enemy.position.x , 1.695f);
		_light = towerFallPoint.transform.GetChild (0).GetChild (0).GetComponent<SpriteRenderer> ();
		_light.enabled = true;
		_damage = towerFallPoint.TowerPower;
		if (towerFallPoint.Left) {
			// Left towers get a half turn about y; all others get the identity rotation.
			transform.rotation = new Quaternion (0 , 1 , 0 ,0);
		} else {
			transform.rotation = new Quaternion (0 , 0 , 0 ,1);
		}

		_targetSlow.Clear ();
		tag = towerFallPoint.tag + "Bullet";
		_Collider.enabled = true;
		Invoke ("DisableAttack" , 0.5f);
		Invoke ("Destroy" , 1.333f);
	}

	void Destroy(){
		_light.enabled = false;
		ObjectPoolManager.DestroyPooled (gameObject);
	}


	void DisableAttack(){
		_Collider.enabled = false;
	}
	void OnDesBullet(InforUnitBar info){
		// _targetSlow stops a unit from being hit twice in one cast; immune units are skipped.
		if (!info.Properties.Immu && ! _targetSlow.Contains (info)) {
			MathP.MagicDamage(_damage , info , true , false , true);
			SlowPoint point = info.gameObject.AddComponent<SlowPoint> ();
			point._TimeWaitForAction = 0;
			point._SlowTime = 5;
			_targetSlow.Add (info);
		}
	}
}
