using UnityEngine;

public class textScale : MonoBehaviour {

	 //sorry no scale control 4 guitext,so since i have no time use this
	void Start () {
		// Scales font size against a 600 pixel base; size 20 on 1200 wide becomes 40.
		GetComponent<GUIText>().fontSize = (GetComponent<GUIText>().fontSize*Screen.width/600);
	}

}
