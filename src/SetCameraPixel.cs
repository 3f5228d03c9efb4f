using UnityEngine;

public class SetCameraPixel : MonoBehaviour {

	float _Camscale;
	public float _SpriteScale = 3f;

	// Use this for initialization
	public void Start () {
		if(Screen.width<1920)
			_Camscale = 0.5f;
		else
			_Camscale = 0.25f;
		float height = Screen.height;
		// At height 720 and the default 3, size is 720/2/100*3*0.5 = 5.4.
		GetComponent<Camera>().orthographicSize = height/2/100*_SpriteScale*_Camscale;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
