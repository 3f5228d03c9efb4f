/*
 * Overlay drawn on a spell card while the player's current mana is below the card's in-game cost
 * and the game is unpaused, copying the card's scale and position at one depth below it.
 */
using UnityEngine;

public class ManaLayer : HUBControl {

	SpellCard setting ;
	bool paused = false;
	PlayerIngame player;
	bool _show = false;

	protected override void Start(){
		setting = GetComponent<SpellCard>();
		scaleX = setting.scaleX;
		scaleY = setting.scaleY;
		player = Camera.main.GetComponent<PlayerIngame>();
		base.Start();
	}

	protected override void Update () {
		if(player.currentMana < setting.cardProperties.costIngame && !paused){
			ratioX = setting.ratioX;
			ratioY = setting.ratioY;
			depth = setting.depth - 1;
			_show = true;
		}else
			_show = false;
		base.Update();
	}
	
	protected override void OnGUI () {
		if(_show)
			base.OnGUI ();
	}

	void OnPauseGame(){paused = true;}
	void OnResumeGame(){paused = false;}

}
