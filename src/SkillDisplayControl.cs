/*
 * Scales the rect by screen width over 400, so an 800-wide screen gives 2, and hides the image
 * when disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillDisplayControl : MonoBehaviour {

	public RectTransform rect;
	public Image _Image;

	void Start(){
		rect.localScale = new Vector3(Screen.width/400f,Screen.width/400f,1f);

	}

	void OnDisable(){
		_Image.enabled = false;
	}
}
