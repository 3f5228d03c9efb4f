/*
 * Changes the unit's HP once on start by AmountBuff, clamped to 0..maxHP, then lets SkillPoint
 * remove it; e.g. curHP 80, maxHP 100, AmountBuff 50 gives 100, and the bar refresh receives -20.
 */
using UnityEngine;

public class BuffHealthPoint : SkillPoint {


	public float AmountBuff{get;set;}
	public GameObject _Effect;
	InforUnitBar health;
	NetControlOtherUnit control;

	protected override void Start () {
		attacking=true;
		health = GetComponent<InforUnitBar>();
		int oldHP = health.curHP;
		health.curHP += (int)AmountBuff;
		health.curHP = Mathf.Clamp(health.curHP, 0, health.maxHP);
		health.RefrestHealthBar(oldHP - health.curHP, false);
		base.Start();
	}
	protected override void RepareToDead ()
	{
		ObjectPoolManager.DestroyPooled(_Effect.gameObject);
		base.RepareToDead ();
	}
}
