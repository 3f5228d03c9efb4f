/*
 * Bogs a unit down through SkillPoint's cached move and melee: Sleep adds one skill-stop and
 * RepareToDead removes it. A subclass clears StartSleep to call Sleep later, and the empty Update
 * disables the attack cycle.
 */
using UnityEngine;

public class HempPoint : SkillPoint {
	protected bool StartSleep=true;
	protected override void Start () {
	    base.Start ();
		if(StartSleep){
			
			Sleep();
		}
	}
	
	// Update is called once per frame
	protected override void Update () {
		
	}
	protected override void RepareToDead ()
	{
		skillMove.ChangeSkillTopMove(-1);
		skillMelee.EndBoggedDown();
		base.RepareToDead ();
	}
	
	public void Sleep(){
		skillMove.ChangeSkillTopMove(1);
		skillMelee.BoggedDown();
	}
}
