/*
 * Writes the saved arena score into the Text at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreArena : MonoBehaviour {

	public Text _Text;

	void Start(){
		_Text.text = PlayerData.Data.ArenaScore.ToString();
	}
}
