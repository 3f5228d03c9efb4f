/*
 * HUD sound toggle. A touch that ends inside rect r flips soundIsEnable. Every frame, Update swaps
 * the shown texture and pushes the state to SoundManager.isHaveSound.
 */
using UnityEngine;

public class SoundControlBT : HUBControl {

	public Texture2D disTex;

	SoundManager sound;
	protected override void Start(){
		base.Start();
		sound = FindObjectOfType<SoundManager>().GetComponent<SoundManager>();



		
	}
	public bool soundIsEnable= true;
	
	/// <summary>
	/// base.Update is not called here.
	/// </summary>
	protected override void Update(){
		
		if(soundIsEnable){
			currentImage= originImage;
		}else{
			currentImage= disTex;
		}
		
		sound.isHaveSound= soundIsEnable;

	}
	
	protected override void OnGUI(){
		
		base.OnGUI();
		
		if(Input.touchCount > 0){
			
			if( Input.GetTouch(0).phase == TouchPhase.Ended ){
				
				Vector2 pos = Input.GetTouch(0).position;
				
				// The touch y is flipped with Screen.height because the GUI rect counts from the
				// top. Only the first touch is checked.
				if(pos.x > r.xMin && pos.x < r.xMax && (Screen.height - pos.y) > r.yMin && (Screen.height - pos.y) < r.yMax){
					//click to button
					SoundEnable();
				}
				
				
			}
			
			
		}

	}
	
	void SoundEnable(){
		if(soundIsEnable)
		{
			soundIsEnable= false;
		}else{
			soundIsEnable= true;
		}
	}
}
