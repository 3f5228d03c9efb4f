using UnityEngine;
using System.Collections;

/// <summary>
/// After _TimeWaitForAction seconds, cuts speed by _Percent percent of OriginSpeed for _SlowTime
/// seconds, with an optional blue tint; e.g. speed 2 at 50 percent loses 1. OnDestroy restores only
/// what was set, since its references are null before the slow starts.
/// </summary>
public class SlowPoint : MonoBehaviour {

	public int _Percent = 50;
	public bool _Blue=true;
	public float _TimeWaitForAction;
	public float _SlowTime;
	private AIMove aiMove;
	private SpriteMelee spriteMelee;
	
	void Start(){
		StartCoroutine(WaitForAction());
	}
	
	IEnumerator WaitForAction(){
		yield return new WaitForSeconds(_TimeWaitForAction);
		spriteMelee = GetComponentInChildren<SpriteMelee>();
		aiMove = GetComponent<AIMove>();
		if(_Blue)
			spriteMelee.Blue(1);
		spriteMelee.Slow(true);
		this.aiMove.BuffSpeed(-this.aiMove.OriginSpeed/100*_Percent);
		yield return new WaitForSeconds(_SlowTime);
		Destroy(this);
	}
	
	void OnDestroy(){
		if(spriteMelee){
				spriteMelee.Slow(false);
				if(_Blue)
					spriteMelee.Blue(-1);
		}
		if(aiMove){
		this.aiMove.BuffSpeed(this.aiMove.OriginSpeed/100*_Percent);
		}
		
	}
}
