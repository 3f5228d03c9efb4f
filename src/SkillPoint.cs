/*
 * Base for timed status effects. Start caches the unit's InforUnitBar, AIMove and SpriteMelee, and
 * when dying is set it schedules RepareToDead after lifeTime, which by default destroys only this
 * component. Subclasses undo their changes before calling base.
 */
using UnityEngine;
using System.Collections;

public class SkillPoint : MonoBehaviour {

	public float lifeTime = 3f;
	public float delayAttack = 0.5f; // activate delay
	public bool dying = true;
	
	protected InforUnitBar skillInfo;
	protected AIMove skillMove;
	protected SpriteMelee skillMelee;
	protected bool attacking;
	
	protected virtual void Start () {
		skillInfo = GetComponent<InforUnitBar>();
		skillMove = GetComponent<AIMove>();
		skillMelee = GetComponentInChildren<SpriteMelee>();
		if(dying){
			StartCoroutine(DesScript());
		}
	}
	
	protected virtual void Update () {
		// AttackNow repeats every delayAttack seconds; setting attacking to true at start stops
		// this cycle.
		if(!attacking){
			AttackNow();
		}
	}
	IEnumerator DesScript(){
		yield return new WaitForSeconds(lifeTime);
		RepareToDead();
		
	}
	protected virtual void RepareToDead ()
	{
		
		Destroy(this);
	}
	
	
	protected virtual void AttackNow(){
		
		attacking=true;
		StartCoroutine(WailtForNext());
	}
	
	IEnumerator WailtForNext(){
		
		yield return new WaitForSeconds(delayAttack);
		attacking=false;
	}
	
}
