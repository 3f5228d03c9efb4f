/*
 * Writes Achievement.StarEarned into the text once on the first frame after each enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class Star : MonoBehaviour {

	public Text _Text;
	private bool _enable;
	void Update () {
		if (!_enable) {
			_Text.text = Achievement.StarEarned.ToString ();
			_enable = true;
		}
	}

	void OnDisable(){
		_enable = false;
	}
}
