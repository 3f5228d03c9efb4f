/*
 * Shows one level entry's lock state and star sprite. Awake takes the level number from ShowPopup;
 * on the first Update after each enable, the entry unlocks when its level is at most one past the
 * recorded star list. Its "star" child then shows the normal star count at difficulty 2 or below
 * and the very-hard count above that. ChangeStarDisplay repeats the star part on demand, and
 * _Ismode entries are always unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

    #region Fields
	public bool _Ismode;
	public bool _first{get;set;}

	public bool haveIntro;
	private int thisLevelNumber;
	private PlayerData data;
	private int levelUnlocked;
	public GameObject _GameObject{get;set;}
	public ShowPopup _showPopup{get;set;}
	private int star;
	private int starVeryHard;
	private Sprite starSprite;
	private bool isStart = true;
	public enablelv _Enablelv;
	#endregion

	void Awake(){
		_GameObject = gameObject;
		data = GameObject.Find("PlayerCustom").GetComponent<PlayerData>();
		_showPopup = GetComponent<ShowPopup>();
		thisLevelNumber = _showPopup.level;

	}

	void Update () {
		if(enabled && isStart){
			isStart = false;
			if(!_Ismode){

				// Example: 4 recorded levels make levelUnlocked 5, so level 5 opens with zero
				// stars and level 6 stays locked.
				levelUnlocked = data.myLevelStar.Count + 1;
			
				if(levelUnlocked < thisLevelNumber){
					_showPopup.Unlock = false;
				}else{
					_showPopup.Unlock = true;
					// Levels without a record show starTex[0].
					if(data.myLevelStar.Count == 0 || data.myLevelStar.Count < thisLevelNumber){
						star = 0;
						starVeryHard = 0;
					}
					else{
						star = data.myLevelStar[thisLevelNumber-1]._LevelStar;
						starVeryHard = data.myLevelStar[thisLevelNumber-1]._LevelStarVeryHard;
					}
					if(data.levelDifficult <= 2){
						starSprite = _showPopup._bg.starTex[star];
					}
					else{
						starSprite = _showPopup._bg.starTex[starVeryHard];
					}
					if(transform.FindChild("star")){
						transform.FindChild("star").GetComponent<Image>().sprite = starSprite;
					}
					
				}
				
				
			}else{
				print("not set");				
				_showPopup.Unlock = true;
			}
		}
	}

	/// <summary>
	/// Sums the normal and very-hard star counts read at the last refresh.
	/// </summary>
	public int Star{
		get{
			return star + starVeryHard;
		}
	}
	public void ChangeStarDisplay()
	{
		if(data.myLevelStar.Count == 0 || data.myLevelStar.Count < thisLevelNumber){
			star = 0;
			starVeryHard = 0;
		}
		else{
			star = data.myLevelStar[thisLevelNumber-1]._LevelStar;
			starVeryHard = data.myLevelStar[thisLevelNumber-1]._LevelStarVeryHard;
		}
		if(data.levelDifficult <= 2){
			starSprite = _showPopup._bg.starTex[star];
		}
		else{
			starSprite = _showPopup._bg.starTex[starVeryHard];
		}
		if(transform.FindChild("star")){
			transform.FindChild("star").GetComponent<Image>().sprite = starSprite;
		}
		
	}
	/// <summary>
	/// Resetting isStart makes the next enable run the full refresh in Update again.
	/// </summary>
	void OnDisable(){
		isStart = true;
	}
}
