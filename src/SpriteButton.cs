/*
 * A screen-anchored sprite button. At Start it parents itself to the main camera, adds a
 * SpriteRenderer and BoxCollider2D, scales itself to the visible world size and places itself by
 * viewport coordinates. Each frame, while _DisableButton is 0, it tests a touch or mouse press
 * against its collider and calls the virtual PressDown for subclasses. The Start order matters:
 * ResizeSpriteToScreen reads the renderer that Initialized adds, and UpdateSprite uses the sizes
 * it computes.
 */
using UnityEngine;

/* 
 *	SpriteButton
 * 	Auto resize Button
 */

public class SpriteButton : MonoBehaviour {

	public int _DisableButton{ get; set; }
	public Sprite _Sprite;
	public Vector2 _Position;
	public Vector2 _Scale;

	protected Transform _tran;
	private SpriteRenderer _sprite;
	private Transform _camTran;
	private float worldScreenWidth;
	private float worldScreenHeight;
	private float width;
	private float height;
	private bool isAndroid;

	protected virtual void Start () {
		Initialized ();
		ResizeSpriteToScreen ();
		UpdateSprite ();
	}
	
	protected virtual void Update () {
		// Any nonzero _DisableButton turns input off.
		if (_DisableButton == 0) {
			PressButton ();
		}
	}

	/*	PressButton
	 *  if press = PressDown()
	 */ 

	protected virtual void PressButton(){
		if (isAndroid) {
			// Only single-finger touches count, once as the finger goes down; two or more fingers
			// press nothing.
			if(Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began){
				Vector3 touch = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				Vector2 pos =  new Vector2(touch.x,touch.y);
				if(GetComponent<Collider2D>().OverlapPoint(pos)){
					PressDown();
				}
			}
		}else{
			if (Input.GetButtonDown("Fire1"))	{
				Vector3 touch = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				Vector2 pos =  new Vector2(touch.x,touch.y);
				if(GetComponent<Collider2D>().OverlapPoint(pos)){
					PressDown();
				}
			}
		}
	}

	/*	PressDown
	 * 	Do when press
	 */ 
	
	protected virtual void PressDown(){
	}
	
	protected virtual void Initialized(){
		_camTran = Camera.main.transform;
		_tran = transform;
		_tran.position = new Vector3(0, 0,1);
		_tran.parent = _camTran;
		_tran.localScale = new Vector3( 1f,1f,1f);
		_sprite = gameObject.AddComponent<SpriteRenderer> ();
		_sprite.sprite = _Sprite;
		// Added after the sprite is assigned, so the new BoxCollider2D fits the sprite's bounds.
		gameObject.AddComponent<BoxCollider2D> ();
		if (Application.platform == RuntimePlatform.Android) { isAndroid = true; } else { isAndroid = false; }
	}

	protected virtual void UpdateSprite(){
		// _Scale is a fraction of the screen: with a view 10 units wide and a sprite 2 units wide,
		// _Scale.x 0.5 gives scale 2.5, so the sprite spans 5 units, half the screen.
		gameObject.transform.localScale = new Vector2(	_Scale.x*worldScreenWidth/width, 
		                                            	_Scale.y*worldScreenHeight/height); 
		// _Position is in viewport space, (0,0) bottom-left to (1,1) top-right; z 1 keeps the
		// button one unit in front of the camera.
		_tran.position = Camera.main.ViewportToWorldPoint(new Vector3(_Position.x,_Position.y,1f));
	}
	
	protected virtual void ResizeSpriteToScreen() { 
		width = _sprite.sprite.bounds.size.x;  
		height = _sprite.sprite.bounds.size.y; 

		worldScreenHeight = Camera.main.orthographicSize * 2.0f; 
		// Example: orthographicSize 5 gives a height of 10 units; at 1920x1080 the width is 10 /
		// 1080 * 1920, about 17.78.
		worldScreenWidth = (worldScreenHeight / Screen.height * Screen.width )*1f; 
	}
}
