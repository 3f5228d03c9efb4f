/*
 * Mirrors PlayerData.Liked_Tum in the sprite every frame. The first LikeTum adds gold, sets the
 * flag and saves, and on mobile it also opens the Tumblr page one second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LikeTumButton : MonoBehaviour {

	public Image _Image;
	public Sprite _NewSprite;
	public Sprite _OldSprite;

	PlayerData _data;

	void Start(){

		_data = FindObjectOfType<PlayerData>();
		
	}

	void Update(){
		if(_data.Liked_Tum){
			_Image.sprite = _NewSprite;
		}
		else{
			_Image.sprite = _OldSprite;
		}
	}

	void Enable(){
		if(_data.Liked_Tum){
			_Image.sprite = _NewSprite;
		}
		else{
			_Image.sprite = _OldSprite;
		}
	}

	public void LikeTum(int gold){
		// Only the first call pays out, since the flag stays set and is saved.
		if(!_data.Liked_Tum){
			_data.gold += gold;
			_data.Liked_Tum = true;
			_Image.sprite = _NewSprite;
			if(Application.isMobilePlatform)
				StartCoroutine("OpenTum");

			SaveGame.Save();
		}
	}

	IEnumerator OpenTum(){
		yield return new WaitForSeconds(1f);
		Application.OpenURL("http://examplegame.tumblr.com/");
	}

}
