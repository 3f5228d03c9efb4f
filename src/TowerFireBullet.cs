/*
 * Fire patch left by a tower that burns opposing units standing in it. SetupTower places it on the
 * tower, targets the opposite side, takes damage from the tower's power, and returns the patch to
 * the pool after 3 seconds. Trigger events keep the list of moving units inside. AttackOnEnemy
 * deals magic damage to every unit in the list every _rate seconds, so at 0.4 a unit present
 * throughout takes seven ticks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TowerFireBullet : MonoBehaviour {
	public Animator[] _Ani;
	public float _rate = 0.4f;
	private string _targetTag;
	private float _damage;

	private List<InforUnitBar> _enemys = new List<InforUnitBar>();

	void SetupTower(TowerFallPoint info){
		// Clears units left over from the previous pooled use.
		_enemys.Clear ();
		transform.position = info.transform.position ;
		if (info.CompareTag ("Player")) {
			_targetTag = "Enemy";		
		} else{
			_targetTag = "Player";		
		}
		_damage = info.TowerPower;
		StartCoroutine ("RunAni");
		StartCoroutine ("AttackOnEnemy");
		ObjectPoolManager.DestroyPooled (gameObject , 3f);
		
	}

	IEnumerator RunAni() {
		yield return new WaitForSeconds (0.833f);
		foreach (Animator _a in _Ani){
			// Each animator gets a random value from 0 to 99.
			_a.SetInteger("oho", Random.Range(0 , 100));
		}
	}

	IEnumerator AttackOnEnemy(){
		while (true) {
			yield return new WaitForSeconds (_rate);
			// Iterates over a copy so destroyed units can be removed during the loop.
			foreach (InforUnitBar item in _enemys.ToArray ()) {
				if(item){
					MathP.MagicDamage(_damage , item , false ,true , false);
				}else{
					_enemys.Remove(item);
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.CompareTag(_targetTag)) {
			// Only units with AIMove are burned.
			if(other.GetComponent<AIMove>()){
				_enemys.Add (other.GetComponent<InforUnitBar>() ) ;
			}
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if (other.GetComponent<InforUnitBar>()) {
			if(_enemys.Contains(other.GetComponent<InforUnitBar>())){
				
				_enemys.Remove(other.GetComponent<InforUnitBar>());

			}
		}
		
	}
}
