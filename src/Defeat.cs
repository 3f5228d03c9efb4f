/*
 * Runs the defeat screen. On Start it passes 50 to the full-screen ad call and, if music is
 * enabled, stops the music and plays _Music. Once real time passes the length of _DefeatAni, it
 * shows the restart and menu buttons.
 */
using UnityEngine;

public class Defeat : MonoBehaviour {
	public GameObject btRestart;
	public GameObject btMainMenu;
	public AnimationClip _DefeatAni;
	public AudioClip _Music;
	float time;
	bool showBT;

	void Start () {
		time = Time.realtimeSinceStartup;
		PlayerData.Data._UltimateMobileScripts.ShowFullScreenAds(50);
		if(PlayerData.Data.enableMusic){
			Camera.main.GetComponent<SoundControl>().music.Stop();
			Camera.main.GetComponent<SoundControl>().PlayOneSound(_Music);
		}
	}
	void Update(){
		if((Time.realtimeSinceStartup - time) >= _DefeatAni.length && !showBT){
			showBT = true;
			btRestart.SetActive(true);
			btMainMenu.SetActive(true);
		}
	}
}
