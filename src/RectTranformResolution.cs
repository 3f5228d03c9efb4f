/*
 * In Awake, doubles the RectTransform's local scale once when the screen is at least 1920 wide.
 */
using UnityEngine;

public class RectTranformResolution : MonoBehaviour {

	RectTransform _rectTransform;

	void Awake(){
		_rectTransform = GetComponent<RectTransform>();

		if(Screen.width>=1920){
			_rectTransform.localScale = _rectTransform.localScale*2;
		}
	}
}
