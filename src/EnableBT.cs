/*
 * Base for GUI buttons that briefly grow and then shrink when clicked or tapped, and afterwards
 * call the ChoseBT hook. Clicks outside the rect call Out instead. The zoom runs in unscaled real
 * time, and the shared PlayerData.zooming flag stops any other such button from starting while one
 * animates.
 */
using UnityEngine;
using System.Collections;

public class EnableBT : HUBControl {

	public float scaleZoom = 1.25f;//Zoom out when choose BT

	public SoundControl tic;

	protected PlayerData d;

	private Vector2 oldScale;
	private Vector2 newScale;
	private bool zooming;
	private bool zoomOut;

	private float _oldTime;

	protected override void Start () {
		base.Start();
		d = GameObject.Find("PlayerCustom").GetComponent<PlayerData>();
		oldScale = new Vector2(scaleX,scaleY);
		newScale = new Vector2(scaleX*scaleZoom,scaleY*scaleZoom);
		_oldTime = Time.realtimeSinceStartup;
	}

	protected override void Update () {
		base.Update();
		if (zooming)
			ZoomNow ();
		// Stored after ZoomNow so that the next frame's Lerp step uses the real time elapsed since
		// this frame.
		_oldTime = Time.realtimeSinceStartup;
	}

	void ZoomNow(){
		Vector2 scale = new Vector2(scaleX,scaleY);
		// The Lerp factor is 40 times the frame time, so at 60 fps about 0.67 of the remaining gap
		// is closed each frame.
		if(zoomOut)
			scale = Vector2.Lerp(scale,newScale,40*(Time.realtimeSinceStartup-_oldTime));
		else
			scale = Vector2.Lerp(scale,oldScale,40*(Time.realtimeSinceStartup-_oldTime));
		scaleX = scale.x;
		scaleY = scale.y;
		base.Start();
	}
	
	protected override void OnGUI(){
		base.OnGUI();

		if(Application.isMobilePlatform){
			if(Input.touchCount > 0){
				if(Input.GetTouch(0).phase == TouchPhase.Ended && !d.zooming && !zooming){
					Vector2 touch = Input.GetTouch(0).position;
					// Touch y counts from the bottom of the screen and GUI rects from the top, so
					// y is flipped before the bounds test.
					if(touch.x > r.xMin && touch.x < r.xMax && Screen.height - touch.y > r.yMin && Screen.height - touch.y < r.yMax)
						Choose();
					else
						Out();
				}
			}
		}
		else{
			if(Event.current.type == EventType.MouseDown && !d.zooming && !zooming){
				if(r.Contains(Event.current.mousePosition))
					Choose();
				else
					Out();
			}
		}
	}

	protected virtual void Out(){

	}

	protected virtual void Choose(){
		StartCoroutine(ZoomBT());
	}

	IEnumerator ZoomBT(){
		isZoom=true;
		zooming = true;
		d.zooming = true;
		zoomOut = true;
		if(tic)
			tic.PlayButton();

		yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.125f));
		zoomOut = false;
		yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.125f));
		zooming = false;
		d.zooming = false;
		scaleX = oldScale.x;
		scaleY = oldScale.y;
		isZoom=false;

		ChoseBT();
	}

	protected virtual void ChoseBT(){

	}
}
