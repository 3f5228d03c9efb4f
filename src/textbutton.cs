/*
 * At Start, adds a GUIText set up with a font loaded from Resources, a centered anchor, left
 * alignment and size 10, shows the text field, then adds a textScale component.
 */
using UnityEngine;

/**
 * TextButton 
 */

public class TextButton : MonoBehaviour {

	public string text;

	// Use this for initialization
	protected virtual void Start () {
		Initialized ();
	}
	
	protected virtual void Initialized () {
		gameObject.AddComponent<GUIText> ();
		GetComponent<GUIText>().font = (Font)Resources.Load("SF Pixelate");
		GetComponent<GUIText>().anchor = TextAnchor.MiddleCenter;
		GetComponent<GUIText>().alignment = TextAlignment.Left;
		GetComponent<GUIText>().fontSize = 10;
		GetComponent<GUIText>().text = text;
		gameObject.AddComponent<textScale> ();

	}
}
