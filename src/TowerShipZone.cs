/*
 * Strikes targets within 2 units of a spot taken from a tower's current enemy. It deals
 * tower-power range damage, five times as much to buildings, and tosses targets that are not
 * immune. SetupTower must run before Start to supply the position, side and damage. Without it,
 * the zone uses the inspector's targetTag and a _Damage of 0.
 */
using UnityEngine;

public class TowerShipZone : ZoneSkill {
	public bool _Pool;
	TowerFallPoint _towerFallPoint;
	public float _Damage{get;set;}
	/// <summary>
	/// This override skips the SetSetting card lookup and only schedules the sound for 0.5 s later.
	/// </summary>
	protected override void Awake ()
	{
		Invoke("PlaySound", 0.5f);
	}

	void PlaySound(){
		Camera.main.GetComponent<SoundControl>().AttackEffect(soundEffect);
	} 

	protected override void Start ()
	{
		arange = 2f;
		if(_towerFallPoint != null){
			if(_towerFallPoint.Left){	
				targetTag = "Enemy";
			}else{
				targetTag = "Player";
			}
			_Damage = _towerFallPoint.TowerPower;
		}
		GetAllTargetNear();
		
		// After lifeTime, pooled instances go back to the pool and the rest are destroyed.
		if(_Pool){
			Invoke("Des", lifeTime);
		}else{	
			Destroy(gameObject, lifeTime);
		}
	}
	
	void Des()
	{
		ObjectPoolManager.DestroyPooled(gameObject);
	}

	void SetupTower(TowerFallPoint info){
		// The zone moves to the enemy of the BaseAttack found on the tower's first child.
		transform.position = info.transform.GetChild(0).GetComponent<BaseAttack>().enemy.transform.position;
		_towerFallPoint = info;
	}

	protected override void ActionOnTargets (GameObject target)
	{
		InforUnitBar infoBar = target.GetComponent<InforUnitBar>();
		if(!infoBar.Properties.Building){
			MathP.PhysicRangeDamage(_Damage, infoBar, true);
		}else{
			MathP.PhysicRangeDamage(_Damage * 5, infoBar, true);
		}
		if(!infoBar.Properties.Immu){
			TossEnemyPoint toss = target.AddComponent<TossEnemyPoint>();
			toss.flyForce = -0.049999997f;
			toss.lifeTime = 1f;
			toss.dying = true;
		}
	}
}
