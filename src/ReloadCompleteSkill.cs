/*
 * Flashing highlight on a spell card that has notice set, while current mana exceeds its cost and
 * the game is unpaused. Frames come from the main camera's TaskBar list. A coroutine advances the
 * frame index about every 0.045 seconds and loops, and _allowChange lets only one such coroutine
 * run at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ReloadCompleteSkill : HUBControl {

	SpellCard setting ;
	bool paused = false;
	bool _oldStatus ;
	int _index = 0;
	bool _flashing ;
	PlayerIngame player;
	GameObject _mainCamera;

	List<Texture2D> _flash = new List<Texture2D>();
	bool _allowChange = true;
	bool _show = false;

	protected override void Start(){
		_mainCamera = Camera.main.gameObject;
		player = _mainCamera.GetComponent<PlayerIngame>();
		setting = GetComponent<SpellCard>();
		scaleX = setting.scaleX;
		scaleY = setting.scaleY;
		_flash = _mainCamera.GetComponent<TaskBar>()._flastSkill;
		base.Start();
		
	}
	protected override void OnGUI () {
		if(_show)
			base.OnGUI ();

	}
	protected override void Update () {
		if(setting.notice && player.currentMana > setting.cardProperties.costIngame && !paused){
			// Flashing begins only on the change into the ready state; leaving that state resets
			// the frame to 0 and stops the flashing.
			if(!_oldStatus)
				_flashing = true;
			_oldStatus = true;
			ratioX = setting.ratioX;
			ratioY = setting.ratioY;
			currentImage = _flash[_index];

			_show = true;
			base.Update();
		}else{
			_index = 0;
			_oldStatus = _flashing = false;
			_show = false;
		}

		if(_flashing && !paused && _allowChange){
			depth = setting.depth - 1;
			StartCoroutine(ChangeFL());
		}

	}
	IEnumerator ChangeFL()
	{
		_allowChange = false;
		yield return new WaitForSeconds(0.045f);
		// The index wraps around, so with 4 frames it runs 0, 1, 2, 3, 0.
		if(_index < _flash.Count - 1)
			_index ++;
		else 
			_index = 0;
		_allowChange = true;
	}
	void OnPauseGame(){paused = true;}
	void OnResumeGame(){paused = false;}
}
