/*
 * Starts the tutorial match and closes the tutorial flow. StartTutorialNow replaces the player's
 * unit and skill lists with the preset cards, sets level 998 at difficulty 0, saves and loads the
 * game. StartGame marks the tutorial done, adds 200 gold, saves, hides the parent panel and opens
 * the level chooser.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartTutorial : MonoBehaviour {

	public CardUse[] _TutUnit;
	public CardUse[] _TutSkill;
	private PlayerData _Data;
	public StartLevel _StartLevel;
	public SlotProfile Slot{ get; set;}
	public ApLoadLevel _ApLoadLevel;
	// Use this for initialization
	void Start () {
		// Both public methods use _Data, so they must not be called before Start has run.
		_Data = FindObjectOfType<PlayerData>();
	}
	
	public void StartTutorialNow(){
		_Data.levelToPlay = 998;
		_Data.levelDifficult = 0;
		_Data.cardUnitUse.Clear ();
		foreach (CardUse c in _TutUnit) {
			_Data.cardUnitUse.Add(c);
		}
		_Data.cardSkillUse.Clear ();
		foreach (CardUse c in _TutSkill) {
			_Data.cardSkillUse.Add(c);
		}
		SaveGame.Save ();
		_StartLevel.LoadGame ();
	}

	public void StartGame(){
		Achievement.Tutorial = true;
		_Data.gold += 200;
		SaveGame.Save ();
		transform.parent.gameObject.SetActive (false);
		_ApLoadLevel.LoadMenu ("mainMenu","ChooseLevel",true);
	}
}
