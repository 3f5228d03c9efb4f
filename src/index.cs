/*
 * Shows indexs out of _Max as text every frame and resets indexs to 1 when disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class index : MonoBehaviour {

	public Text _Text;
	public int indexs = 1;
	public int _Max = 100;
	void Update () {
		_Text.text = indexs.ToString () + "/" + _Max;
	}

	void OnDisable(){
		indexs = 1;
	}
}
