/*
 * Shows a liked or unliked sprite, and on the first Like adds gold, sets PlayerData.Liked and
 * saves. On mobile it tries the Facebook app link, then falls back to the web page if the app did
 * not take focus within a second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LikeButton : MonoBehaviour {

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

		// OnDisable clears _enable, so each time the component is re-enabled the sprite is
		// refreshed once from Liked.
		if(!_enable){
			if(enabled){
				Enable();
				_enable = true;
			}
		}
		if(_data.Liked){
			_Image.sprite = _NewSprite;
		}
	}

	void OnDisable(){
		_enable = false;
	}

	void Enable(){
		if(_data.Liked){
			_Image.sprite = _NewSprite;
		}
		else{
			_Image.sprite = _OldSprite;
		}
	}

	public void Like(int gold){
		if(!_data.Liked){
			_data.gold += gold;
			_data.Liked = true;
			_Image.sprite = _NewSprite;
			if(Application.isMobilePlatform){
				StartCoroutine("OpenFacebookPage");
			}
			else if(Application.isWebPlayer){
					Application.ExternalEval("window.open('https://www.facebook.com/examplegame?fref=ts','Window title')");
			}
			SaveGame.Save();
		}
		
	}

	IEnumerator OpenFacebookPage(){
		_leftApp = false;
		Application.OpenURL("fb://page/FACEBOOK_PAGE_ID");
		yield return new WaitForSeconds(1f);
		//if opening ka pages on the phone was successful. When the App switchs to pause the eslseStatement wont execute
		if(_leftApp){
			_leftApp = false;
		}
		else{
			Application.OpenURL("https://www.facebook.com/examplegame?fref=ts");
		}
	}

	void OnApplicationPause(){
		_leftApp = true;
	}
}
