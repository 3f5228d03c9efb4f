/*
 * Shows one stat line as three UI texts: a label, a value and an optional upgrade bonus, placed
 * side by side according to their character counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusBar : MonoBehaviour {

	public Text _Text;
	public Text _TextUpgra;
	public Text _TextValue;
	public RectTransform _rect;
	public RectTransform _rectUpgra;
	public RectTransform _rectValue;
	public string _Properties = string.Empty;

	void Awake () {
		// Cleared on wake so nothing shows before the first ChangeValue.
		_TextValue.text = _TextUpgra.text = _Text.text = string.Empty;
	}

	/**
	 * Change Value in Window
	 * **/
	
	public void ChangeValue(float value,float upNumber,bool allowUp,bool integer){
		// When integer is set, the value is rounded through MathP.Rounding before display.
		if (integer) {
			_Text.text = _Properties.ToString();
			_TextValue.text = " : " + MathP.Rounding(value);
		}else{
			_Text.text = _Properties.ToString();
			_TextValue.text = " : " + value;
		}
		// A bonus of zero hides the upgrade text.
		if(upNumber != 0){
			_TextUpgra.text = string.Format(" +"+  upNumber);
		}else{
			_TextUpgra.text = string.Empty;
		}
		if (Screen.width < 1920) {
			// Placement assumes 40 units per character: label "Attack" (6) and value " : 12" (5)
			// put the value at 40*(6-3)=120 and the bonus at 40*(6+5-4)=280.
			_rectUpgra.anchoredPosition = new Vector2(40f *(_Text.text.Length + _TextValue.text.Length - 4),0f);
			_rectValue.anchoredPosition = new Vector2(40f *(_Text.text.Length - 3) , 0f);
		}else{
			_rectUpgra.anchoredPosition = new Vector2(40f *(_Text.text.Length + _TextValue.text.Length - 4),0f);
			_rectValue.anchoredPosition = new Vector2(40f *(_Text.text.Length - 3) , 0f);
		}
	}

	void OnDisable(){DisableShow ();}

	public void DisableShow(){
		// Only _Text is checked; the other two texts are assumed assigned together with it.
		if (_Text) {
			_Text.text = string.Empty;
			_TextUpgra.text = string.Empty;
			_TextValue.text = string.Empty;
		}
	}
}
