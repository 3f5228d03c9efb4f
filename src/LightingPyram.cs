/*
 * Lightning strike from a tower: it moves to a random unit of the opposing tag at height 4.03, and
 * one second later damages every target within 1.5 by the tower's power. _towerFallPoint must be
 * set through SetupTower before Start reads Left.
 */
using UnityEngine;

public class LightingPyram : ZoneSkill {
	
	private TowerFallPoint _towerFallPoint;

	void SetupTower (TowerFallPoint info) {
		
		_towerFallPoint=info;
		
	}
	protected override void Awake ()
    {
      
    }
	protected override void Start () {
		
		arange=1.5f;
		
		if(_towerFallPoint.Left){
			targetTag = "Enemy";
		}else{
			targetTag = "Player";
		}
		GameObject[] allEnemies = GameObject.FindGameObjectsWithTag(targetTag);
		Transform enemyRandom = allEnemies[Random.Range(0, allEnemies.Length)].transform;
		if(allEnemies.Length>1){
			// Rerolls while the pick is a base, and only when more than one candidate exists, so a
			// lone base can still be struck.
			while(enemyRandom.name=="base" || enemyRandom.name=="baseE"){
				
				enemyRandom = allEnemies[Random.Range(0, allEnemies.Length)].transform;
				
			}
		}
		transform.position =new Vector2(enemyRandom.position.x,4.03f);
		Invoke ("WailtAttack", 1);
	}
	void WailtAttack(){
		base.GetAllTargetNear();
		Destroy(gameObject, lifeTime);
	}
	protected override void ActionOnTargets (GameObject target)
	{
		
		MathP.PhysicRangeDamage(_towerFallPoint.TowerPower,target.GetComponent<InforUnitBar>(),false,true);
	}
}
