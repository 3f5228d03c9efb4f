using UnityEngine;
using System.Collections;

/// <summary>
/// Puts a unit to sleep one second after start and wakes it when its HP drops below the value
/// recorded then, or when the lifetime ends; dead makes waking run only once.
/// </summary>
public class SleepPoint : HempPoint {

	public GameObject Effect{get;set;}
	bool dead;
	int curHP;
	
	protected override void Start () {
		StartSleep=false;
		base.Start ();
		StartCoroutine("SleepNow");
	
	}
	
	IEnumerator SleepNow(){
		yield return new WaitForSeconds(1);
		Sleep();
		Effect.GetComponent<Animator>().SetBool("sleep",true);
		curHP=skillInfo.curHP;
		
		skillMove._rangeSkill.Add(0);
	}
	
	protected override void RepareToDead ()
	{
		
		if(!dead){
			
			Destroy(Effect.gameObject);
			dead=true;
			
			
			skillMove._rangeSkill.Remove(0);
			
			base.RepareToDead ();
		}
	}
	protected override void Update () {
		// Before SleepNow records curHP it is 0, so this check cannot wake the unit early.
		if(skillInfo.curHP<curHP){
			RepareToDead();	
		}
	}
	
}
