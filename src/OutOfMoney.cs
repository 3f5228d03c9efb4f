/*
 * Overlay on a unit card drawn while the card's in-game cost exceeds the player's current money
 * and the game is unpaused, placed at the card's position one depth below it.
 */
using UnityEngine;

public class OutOfMoney : HUBControl {

	UnitCard setting ;
	bool paused = false;
	bool show = false;

	protected override void Start(){
		setting = GetComponent<UnitCard>();
		scaleX = setting.scaleX;
		scaleY = setting.scaleY;
		base.Start();
	}

	protected override void Update()
	{
		base.Update();

		if(setting.cardProperties.costIngame > setting.mo.CurrentMoney && !paused){
			ratioX = setting.ratioX;
			ratioY = setting.ratioY;
			show = true;
			depth = setting.depth - 1;

		}
		else{
			show = false;
		}
	}

	protected override void OnGUI () {
		if(show)
			base.OnGUI ();
	}
	void OnPauseGame(){paused = true;}
	void OnResumeGame(){paused = false;}
}
