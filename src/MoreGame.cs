/*
 * Sizes the panel's second child from the screen width at start, and shows the panel when More is
 * called.
 */
using UnityEngine;

public class MoreGame : MonoBehaviour {

	 public GameObject _MoreGamePanel;

	void Start(){
		_MoreGamePanel.transform.GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width * 0.75f, Screen.width * 0.7f/1.36f );
	}
	public void More(){
		_MoreGamePanel.SetActive(true);
	}
	
}
