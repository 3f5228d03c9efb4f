/*
 * Tower shot that takes the tower's side tag, starts at the tower, deals double its power rounded,
 * and flies straight.
 */
using UnityEngine;

public class TowerFlashBallBullet : StraightAhead {
	
	void  SetupTower ( TowerFallPoint towerFallPoint  ){
		tag = towerFallPoint.tag + "Bullet";
		tran.position = new Vector2 (towerFallPoint.transform.position.x , towerFallPoint.transform.position.y);
		damage = MathP.Rounding (towerFallPoint.TowerPower * 2);
		Flight ();
	}
}
