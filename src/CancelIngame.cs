/*
 * Freezes the game while it exists. On Start it sets exitDrop on the pause button and sends
 * OnPauseGame to every GameObject. When chosen, it clears exitDrop, resets a zero time scale to 1,
 * sends OnResumeGame to all objects and destroys itself.
 */
using UnityEngine;

public class CancelIngame : EnableBT {

	public PauseGameBT _ShowPauseBT{get;set;}
	
	protected override void Start(){
		if(_ShowPauseBT){
			_ShowPauseBT.exitDrop = true;
		}
		Pause();
		base.Start();
	}

	protected override void Choose(){
		base.Choose();
	}

	protected override void ChoseBT(){
		if(_ShowPauseBT){
			_ShowPauseBT.exitDrop = false;
		}
		Resume();
		Destroy(gameObject);
	}

	void Pause(){
		Object[] allObjects = FindObjectsOfType(typeof(GameObject)); 
		foreach(GameObject go in allObjects){
			go.SendMessage("OnPauseGame", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void Resume(){
		if(Time.timeScale == 0){
			Time.timeScale = 1;
		}
		Object[] allObjects = FindObjectsOfType(typeof(GameObject)); 
		foreach(GameObject go in allObjects){
			go.SendMessage("OnResumeGame", SendMessageOptions.DontRequireReceiver);
		}
	}
}
