/*
 * Spawns three mini trees near a landed tower, on the tower's side. SetupTower stores the side,
 * the level and a spawn point at y 1.71 under the tower. CreateMiniTree builds stats once from
 * CardInventory for "NoMiniTree" at that level. Every 0.2 seconds it instantiates a tree within 5
 * units either side and copies range, speed, damage, HP and defenses, rounding the float values.
 * The spawner then destroys itself.
 */
using UnityEngine;
using System.Collections;

public class TowerTree : MonoBehaviour {
	public GameObject MiniTree;
	private bool left;
	private int level;
	private Vector2 spawmPos;
	private CardInventory Info;

	void SetupTower(TowerFallPoint towerFallPoint){
		left = towerFallPoint.Left;
		level = towerFallPoint.TowerLevel;
		spawmPos = new Vector2( towerFallPoint.transform.position.x  , 1.71f );
		StartCoroutine ("CreateMiniTree");

		
	}
	IEnumerator CreateMiniTree(){
		Info = new CardInventory ("NoMiniTree", level, false);
		GameObject unit = null;
		for (int i = 1 ; i <= 3 ; i ++) {
			yield return new WaitForSeconds (0.2f);
			unit = Instantiate (MiniTree, new Vector2(Random.Range( spawmPos.x - 5f , spawmPos.x + 5f) , spawmPos.y), Quaternion.identity)
				as GameObject;
			AIMove move = unit.GetComponent<AIMove>();
			move.OriginArange = Info.range;
			move.speed = Info.durationSpeed;
			
			UnitAttack at = unit.GetComponent<UnitAttack>();
			at.damage = MathP.Rounding(Info.power);
			
			InforUnitBar infoH = unit.GetComponent<InforUnitBar>();
			infoH.maxHP = Info.maxHP;
			infoH.defense = MathP.Rounding(Info.defense);
			infoH.armor = MathP.Rounding(Info.armor);
			infoH.magicRes = MathP.Rounding(Info.magicRes);
			// Left towers make player units that target enemies; others make enemy units on layer
			// 9 with move mask 256.
			if (left) {
				unit.tag = "Player";
				move.targetTag = "Enemy";
			} else {
				unit.tag = "Enemy";
				unit.layer = 9;
				move.mask.value = 256;
				move.targetTag = "Player";
			}
		}
		Destroy (gameObject);
	}
}
