/*
 * Shows a full-screen loading background picked from the level about to start. It keeps itself and
 * PlayerData alive across scene loads, hides the banner and then loads scene "1", so this screen
 * stays up while the scene changes.
 */
using UnityEngine;

public class LoadingScreen : HUBControl {


	public int[] BgId;
	public Texture2D[] imageLoading; 
	GameObject AllHuB;
	NetworkManager _NetworkManager;

	protected override void Start (){
		transform.name =  transform.name.Replace ("(Clone)", string.Empty).Trim(); 
		
		ratioX = ratioY = 0f;
		scaleX = 375;
		scaleY = 332;
		
		DontDestroyOnLoad(PlayerData.Data.gameObject);
		DontDestroyOnLoad(gameObject);
		// Levels 999 and 997 get a random background id, 998 always the first one, and any other
		// level the entry at its 1-based number, so level 3 reads BgId[2].
		if(PlayerData.Data.levelToPlay == 999 || PlayerData.Data.levelToPlay == 997)
			PlayerData.Data.bgId = BgId[Random.Range(0,BgId.Length)];
		else if(PlayerData.Data.levelToPlay == 998)
			PlayerData.Data.bgId = BgId[0];
		else
			PlayerData.Data.bgId = BgId[PlayerData.Data.levelToPlay - 1];
		// Background ids are 1-based indexes into imageLoading.
		originImage = imageLoading[PlayerData.Data.bgId - 1];
		PlayerData.Data._UltimateMobileScripts.HideBanner();
		base.Start();
		Application.LoadLevel("1");
	}

	protected override void OnGUI () {
		base.Update ();
		base.OnGUI();
	}
	void OnDestroy(){
	}
}
