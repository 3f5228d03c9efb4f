/*
 * Keeps a falling arrow tower's attack off until the tower lands. For player-tagged towers it also
 * limits the TowerFallArrow spell card for as long as the tower exists.
 */
using UnityEngine;

public class TowerArrowPoint : MonoBehaviour {
	public BaseAttack _Attack;
	private Transform tran;
	private SpellCard card;
	private EnemyInstantiate AI;

	void Start () {
		_Attack.enabled = false;
		tran = transform;

		if (CompareTag ("Player")) {
			card = GameObject.Find("TowerFallArrow").GetComponent<SpellCard> () ;
			card.LimitSkill (true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!_Attack.enabled) {
			// 2.09 is the ground height that TowerFallPoint snaps a landed tower to, so the attack
			// switches on at touchdown.
			if(tran.position.y <= 2.09f){
				_Attack.enabled = true;
			}
		}
	}

	void OnDestroy(){
		if (CompareTag ("Player")) {
			card.LimitSkill (false);
		}

		
	}
}
