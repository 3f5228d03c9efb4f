/*
 * RunIntro scales the object to the screen height, shows the second logo for its clip's length,
 * then unmutes music and hides itself.
 */
using UnityEngine;
using System.Collections;

public class FlashScreen : MonoBehaviour {

	public SoundControl _SoundControl;
	public AnimationClip[] _Clips;
	public GameObject[] _Logo;

	public void RunIntro(){
		// Scale is the height over 623, so a 1246-pixel-high screen gives 2.
		gameObject.transform.localScale = new Vector2(Screen.height/623f,Screen.height/623f);

		StartCoroutine("Intro");
	}

	IEnumerator Intro(){
		_Logo[1].SetActive(true);
		yield return new WaitForSeconds(_Clips[1].length);
		_Logo[1].SetActive(false);
		_SoundControl.music.mute = false;
		_SoundControl.SoundChange();
		gameObject.SetActive(false);
	}
}
