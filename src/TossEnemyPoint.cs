/*
 * Deals magic damage once, then each frame moves the unit along local x by curSpeed while
 * curSpeed.x is negative, easing it toward zero by deltaTime/10. Units with SpecicalSkill get half
 * the force.
 */
using UnityEngine;

public class TossEnemyPoint : SkillPoint {

	public float flyForce{get;set;}
	public float damage {get;set;}

	Transform tran;
	Vector3 curSpeed = Vector3.zero;

	protected override void Start () {
		tran = transform;
		
		if(GetComponent<SpecicalSkill>()){
			flyForce=flyForce/2;
		}
		MathP.MagicDamage(damage,GetComponent<InforUnitBar>(),false,true,false);
		curSpeed = new Vector3(flyForce,0,0);
		base.Start();
	}
	
	
	protected override void Update () {
		
		if(Time.timeScale==1){
		if(curSpeed.x<0){
			curSpeed.x+=Time.deltaTime/10;
			tran.Translate(curSpeed);
		}
		}
	}
	
	
	
	protected override void  RepareToDead(){
		base.RepareToDead ();
		
	}
}
