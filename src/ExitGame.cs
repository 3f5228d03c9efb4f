/*
 * On Android, holding Back opens the exit panel unless it is already open, a DeleteProfileNow
 * exists or the tutorial prompt is showing; Exit quits.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour {

	public GameObject _ExitPanel;
	public GameObject _AskTut;

	void Update(){
		if(Application.platform == RuntimePlatform.Android){
			if(Input.GetKey(KeyCode.Escape)){
				if(!_ExitPanel.activeSelf && !FindObjectOfType(typeof(DeleteProfileNow)) && !_AskTut.activeInHierarchy){
					_ExitPanel.SetActive(true);
				}
			}
		}
	}

	public void TurnOffPanel(GameObject panel){
		panel.SetActive(false);
	}

	public void Exit () {
		Application.Quit();
	}
}
