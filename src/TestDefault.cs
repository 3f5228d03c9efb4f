using UnityEngine;

/*
 * TestDefault
 */ 

public class TestDefault : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Requires a SetData on the main camera.
		GetComponent<GUIText>().text = Camera.main.GetComponent<SetData>().gold.ToString();
	}
}
