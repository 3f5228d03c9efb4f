/*
 * Draws a random tip image, and on its first GUI pass enables the linked LoadingScreen so its
 * Start runs after the tip shows.
 */
using UnityEngine;

public class LoadingScreenTip : HUBControl {

	public Texture2D[] Tip;
	bool first = true;
	public LoadingScreen _LoadingScreen;
	protected override void Start (){
		
		originImage = Tip[Random.Range(0,Tip.Length)];
		base.Start();
	}
	protected override void OnGUI () {
		base.OnGUI();
		if(first){
			first = false;
			_LoadingScreen.enabled = true;
		}
	}

}
