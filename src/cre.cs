/*
 * Moves HUBControl's ratioY up by speed per second and restores the starting value when disabled.
 */
using UnityEngine;

public class cre : HUBControl {

	private float firstY;
	public float speed = 0.005f;
	protected override void Start(){
		firstY = ratioY;
		base.Start ();
	}

	protected override void Update(){
		base.Update ();
		ratioY += speed * Time.deltaTime;
	}

	void OnDisable(){
		ratioY = firstY;
	}
}
