/*
 * Shows a liked or unliked sprite for PlayerData.Liked_Twi, and the first LikeTwitter adds gold,
 * sets the flag and saves. On mobile it opens the Twitter app link, and if no pause is reported
 * within a second it opens the web profile instead; in a web player it opens a browser window.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LikeTwiButton : MonoBehaviour {

	public Image _Image;
	public Sprite _NewSprite;
	public Sprite _OldSprite;
	public GameObject _Button;

	PlayerData _data;

	bool _enable;
	bool _leftApp;

	void Awake(){
		_data = FindObjectOfType<PlayerData>();
	}

	void Update(){

		// Refreshes the sprite once after each enable, since OnDisable clears _enable.
		if(!_enable){
			if(enabled){
				Enable();
				_enable = true;
			}
		}
		if(_data.Liked_Twi){
			_Image.sprite = _NewSprite;
		}

	}

	void OnDisable(){
		_enable = false;
	}

	void Enable(){
		if(_data.Liked_Twi){
			_Image.sprite = _NewSprite;
		}
		else{
			_Image.sprite = _OldSprite;
		}
	}

	public void LikeTwitter(int gold){
		if(!_data.Liked_Twi){
			_data.gold += gold;
			_data.Liked_Twi = true;
			_Image.sprite = _NewSprite;
			if(Application.isMobilePlatform){
				StartCoroutine("OpenTwitter");
			}
			else if(Application.isWebPlayer){
					Application.ExternalEval("window.open('https://twitter.com/Example_Game','Window title')");
			}
			SaveGame.Save();
		}
		
	}

	IEnumerator OpenTwitter(){
		// Cleared before opening, so a pause left over from earlier can't skip the web fallback.
		_leftApp = false;
		Application.OpenURL("twitter:///user?screen_name=Example_Game");
		yield return new WaitForSeconds(1f);
		//if opening ka pages on the phone was successful. When the App switchs to pause the eslseStatement wont execute
		if(_leftApp){
			_leftApp = false;
		}
		else{
			Application.OpenURL("http://www.twitter.com/Example_Game");
		}
	}

	void OnApplicationPause(){
		_leftApp = true;
	}
}
