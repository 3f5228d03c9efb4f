/*
 * Copies scale and ratios from the SpellCard on the same object. It draws only while that card is
 * in use, refreshing the ratios each time and setting depth one below the card's.
 */
using UnityEngine;

public class CancelSkill : HUBControl {

	private SpellCard setting;

	protected override void Start () {
		setting = GetComponent<SpellCard>();
		scaleX = setting.scaleX;
		scaleY = setting.scaleY;
		ratioX = setting.ratioX;
		ratioY = setting.ratioY;
		
		base.Start();
	}
	protected override void OnGUI () {
		if(!setting.inUse) return;
		ratioX = setting.ratioX;
		ratioY = setting.ratioY;
		depth = setting.depth -1;
		base.OnGUI();
	}
}
