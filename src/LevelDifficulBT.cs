/*
 * One difficulty button on level select; the buttons of a group list each other in _AllBT. Update
 * calls Active each time the object is re-enabled; for index 3, Active allows the button only when
 * the current level already has 3 stars, then it shows the chosen or unchosen sprite. ChoseBT
 * stores the index in PlayerData, refreshes the stars through LevelManager and _Enablelv, then
 * updates every button's sprite, so LevelManager must be assigned first.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelDifficulBT : MonoBehaviour {

	public enablelv _Enablelv;
	public LevelDifficulBT[] _AllBT;
	public Image _Image;
	private PlayerData data;
	public int difficulIndex;
	public LevelManager LevelManager{get;set;}
	public Sprite _ChoosedSprite;
	public Sprite _NotChooseSprite;

	void Awake(){
		data = GameObject.Find("PlayerCustom").GetComponent<PlayerData>();
	}

	private bool _enable;
	public Button _Button;
	// Use this for initialization
	public void Active(){
		if(difficulIndex == 3){
			// A level past the recorded list has no stars yet, so index 3 stays disabled; this
			// check comes first so the list is never read out of range, for example levelToPlay 5
			// with 4 records.
			if(data.levelToPlay > data.myLevelStar.Count){
				_Button.interactable = false;
			}else if(data.myLevelStar[data.levelToPlay-1]._LevelStar < 3){
				_Button.interactable = false;
			}else{
				_Button.interactable = true;
			}
		}
		_Button.image.SetNativeSize();
		StartBT();
	}
	// Update is called once per frame
	void Update () {
		if(!_enable){
			_enable = true;
			Active();
		}
	}
	void OnDisable(){
		_enable = false;
	}
	public void StartBT(){
		if(difficulIndex == data.levelDifficult){
			_Image.sprite = _ChoosedSprite;
		}else if(_Button.interactable){
			_Image.sprite = _NotChooseSprite;
		}
	}
	public void ChoseBT(){
		data.levelDifficult = difficulIndex;
		LevelManager.ChangeStarDisplay();
		_Enablelv.ChangeStarDisplay(LevelManager);
		foreach (LevelDifficulBT bt in _AllBT) {
			bt.StartBT();
		}
	}
}
