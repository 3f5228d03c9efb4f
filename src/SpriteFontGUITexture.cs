/*
 * Lazily builds a second orthographic camera at (2000, 2000) and places a given transform at a
 * fixed viewport point of that camera.
 */
using UnityEngine;

public class SpriteFontGUITexture : MonoBehaviour {

	Camera _originCamera;
	[HideInInspector]
	public Camera _spriteCamera;
	[HideInInspector]
	public GameObject spriteCam;
	// Use this for initialization
	void Start () {
		spriteCam = new GameObject("spriteCamera");
	}

	public void SetNow (Transform unitShow ) {
		_originCamera = Camera.main;
		// spriteCam is created in Start, so SetNow must not run before it.
		if(!spriteCam.GetComponent<Camera>()){
			spriteCam.transform.localPosition =new Vector2(2000,2000);
			_spriteCamera = spriteCam.AddComponent<Camera>();
			_spriteCamera.clearFlags = CameraClearFlags.SolidColor;
			_spriteCamera.orthographic = true;
			_spriteCamera.backgroundColor = _originCamera.backgroundColor;
			SetCameraPixel _SetCameraPixel = _spriteCamera.gameObject.AddComponent<SetCameraPixel>();
			// Called directly so that the orthographic size is set before the viewport lookup
			// below, within this same call.
			_SetCameraPixel.Start();
		}

		Vector3 pos = _spriteCamera.ViewportToWorldPoint(new Vector3(0.78f,0.64f,1));
		Vector3 nowPos = new Vector3(pos.x,pos.y,1);
		unitShow.position = nowPos;
	}
}
