/*
 * Adds _Percent percent of OriginSpeed through BuffSpeed and removes the same amount on destroy;
 * e.g. speed 2 at 50 adds 1.
 */
using UnityEngine;

public class DoubleSpeed : SkillPoint {


	public float _Percent{get;set;}

	AIMove move;

	protected override void Start () {
		print ("bbbbbbb");
		dying=true;
		move = GetComponent<AIMove>();
		speed = (move.OriginSpeed/100f)*_Percent;
		move.BuffSpeed(speed);
		base.Start();
	}
	void OnDestroy(){
		
		move.BuffSpeed(-speed);
	}
	float oldSpeed;
	float speed;
}
