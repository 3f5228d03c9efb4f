/*
 * Adds BuffFPercent percent of the unit's current magicRes to _BuffMagicRes on start and subtracts
 * the same rounded amount on destroy; e.g. magicRes 40 at 25 percent adds 10.
 */
using UnityEngine;

public class BuffMagicRestPoint : SkillPoint {


	public float BuffFPercent{get;set;}
	

	private InforUnitBar info;
	
	private float oldRes;
	
	private float res;
	
	
	protected override void Start () {
		info = GetComponent<InforUnitBar>();
		oldRes = info.magicRes;
		res = oldRes*BuffFPercent/100f;
		info._BuffMagicRes+=MathP.Rounding(res);
		base.Start();
		
	}
	
	
	protected override void RepareToDead ()
	{
		base.RepareToDead ();
	}
	void OnDestroy(){
		info._BuffMagicRes-=MathP.Rounding(res);
	}
}
