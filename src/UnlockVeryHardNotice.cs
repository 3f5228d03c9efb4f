/*
 * OnEnable fetches PlayerData before Start reads it. Start shows the notice with the stored stage
 * once, then zeroes the stage so the notice doesn't reappear.
 */
using UnityEngine;

using UnityEngine.UI;

public class UnlockVeryHardNotice : MonoBehaviour {

	public GameObject _UnlockVeryHardNotice;
	public Text _Notice;
	PlayerData _data;

	void Start(){
		if(_data.ShowUnlockVeryHard != 0){
			_UnlockVeryHardNotice.SetActive(true);
			_Notice.text = "STAGE : "+_data.ShowUnlockVeryHard;
			_data.ShowUnlockVeryHard = 0;
		}
	}
	
	public void DisablePanel(){
		_UnlockVeryHardNotice.SetActive(false);
	}

	void OnDisable(){
		_UnlockVeryHardNotice.SetActive(false);
		_data.ShowUnlockVeryHard = 0;
	}

	void OnEnable(){
		_data = FindObjectOfType<PlayerData>();
		_data.HaveIntro = false;
	}
}
