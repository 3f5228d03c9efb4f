using UnityEngine;

/// <summary>
/// Starts the chosen level: a level whose intro is still to be seen first opens the intro panel
/// (NextIntro calls LoadGame again after its last picture); otherwise it saves and puts up the
/// loading screen, which loads scene "1". Nothing starts while Lock is set or no unit card is in
/// the deck. A player who has played the combat tutorial (and so come through the shop's) ends the
/// tutorial here.
/// </summary>
public class StartLevel : MonoBehaviour {

	public GameObject _LoadingScreen;
	public string _CurentMenu = "ShopingSkill";
	public bool Lock{get;set;}

	public void LoadGame(){
		if(Lock || PlayerData.Data.cardUnitUse.Count == 0)
			return;
		if(PlayerData.Data.HaveIntro){
			PlayerData.Data.HaveIntro = false;
			GameObject.Find("MenuControl").GetComponent<ApLoadLevel>().LoadMenu(_CurentMenu, "Intro", false);
			return;
		}
		if(Achievement.TutorialCombat)
			Achievement.Tutorial = true;
		SaveGame.Save();
		Instantiate(_LoadingScreen);
	}
}
