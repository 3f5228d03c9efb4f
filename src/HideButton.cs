/*
 * When levelToPlay is 998 at Start, every listed button and its child Text are disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class HideButton : MonoBehaviour {

	public Button[] _HideBT;
	
	public void Start(){
		if(FindObjectOfType<PlayerData>().levelToPlay == 998){
			foreach (Button _Bt in _HideBT){
				_Bt.enabled = false;
				_Bt.GetComponentInChildren<Text>().enabled = false;
			}
		}
	}
}
