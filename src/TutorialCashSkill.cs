/*
 * A tutorial target that, while Active, waits for a touch or click on its collider, then calls
 * Cash on the TutorialCombat and removes itself.
 */
using UnityEngine;

/**
 * 	TutorialCashSkill
 */

public class TutorialCashSkill : MonoBehaviour {
	
	public bool Active{ get; set; }
	public TutorialCombat Tut{ get; set;} 

	void Update () {
		if (Active) {
			if (Application.isMobilePlatform) {
				// On mobile, any frame with exactly one touch over the collider counts, not only
				// the frame the touch begins.
				if (Input.touchCount == 1) {
					Vector3 touch = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
					Vector2 pos = new Vector2 (touch.x, touch.y);
					if (GetComponent<Collider2D> ().OverlapPoint (pos)) {
						ChoseUnit ();
					}
				}
			} else {
				if (Input.GetButtonDown ("Fire1")) {
					Vector3 touch = Camera.main.ScreenToWorldPoint (Input.mousePosition);
					Vector2 pos = new Vector2 (touch.x, touch.y);
					if (GetComponent<Collider2D> ().OverlapPoint (pos)) {
						ChoseUnit ();
					}
				}
			}
		}
	}

	void ChoseUnit () {
		Tut.Cash ();
		// Destroys only this component, not the GameObject, so Cash runs once.
		Destroy (this);
	}
}
