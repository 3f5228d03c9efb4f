/*
 * Shows SurvivalScore seconds as unpadded minutes and seconds, so 135 shows as 2 : 15 and 65 as 1
 * : 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreSurvival : MonoBehaviour {

	public Text _Text;

	void Start(){
		int min = PlayerData.Data.SurvivalScore/60;
		int sec = PlayerData.Data.SurvivalScore-min*60;
		if(sec <= 0){
			sec = 0;
		}
		_Text.text = min+" : "+sec;
	}
}
