/*
 * Scrolls the camera sideways, from touch drags on mobile or from mouse drags and the horizontal
 * axis elsewhere. It keeps x within camLimitX of the starting position. Movement is scaled by real
 * time between frames rather than game time. The drag flag reports whether the current press has
 * moved. Pause messages, the resume property and allowMove each stop movement, and BGTranslate
 * shifts the camera under the same clamp.
 */
using UnityEngine;

public class CamControl : MonoBehaviour {
	[HideInInspector]
	public bool allowMove = true;
	public float camSpeed = 10;
	public float camLimitX = 10;
	
	public float maxX;
	public float miniX;
	
	[HideInInspector]
	public bool beforeSkilling;
	bool hasTouched;
	Transform _transform;
	Vector2 fistChoose = Vector2.zero;
	
	[HideInInspector]
	public bool drag;
	float speedY;
	public bool resume{get;set;}
	float oldTime;
	float dentaTime;
	bool paused;
	Vector3 lastPositon;
	
	void Awake(){
		// E.g. a start x of 0 with camLimitX 10 allows x from -10 to 10.
		miniX = transform.position.x - camLimitX;
		maxX = transform.position.x + camLimitX;
	}
	void Start () {
		_transform = transform;
		oldTime = Time.realtimeSinceStartup;
		if(GameObject.Find("TestHero"))
			GameObject.Find("TestHero").GetComponent<HeroSkill>()._CamControl.Add(this);
	}
	void OnEnable(){
		oldTime = Time.realtimeSinceStartup;
	}
	
	void Update () {
		if(!resume && !paused){
			// oldTime is refreshed at the end of every frame, even while blocked, so dentaTime
			// covers one frame and a pause adds no jump afterwards.
			dentaTime = Time.realtimeSinceStartup - oldTime;
			if(!allowMove){
				oldTime = Time.realtimeSinceStartup;
				return;
			}
			if(Application.isMobilePlatform){
				// The first frame of a single touch only records its start point; movement starts
				// on later frames.
				if(!hasTouched && Input.touchCount == 1){
					hasTouched = true;	
					fistChoose = Input.GetTouch (0).position;
				}else if (hasTouched && Input.touchCount == 1){
					if(Vector2.Distance (Input.GetTouch (0).position,fistChoose)>0.05f){
						drag = true;
					}
					Vector2 position = Input.GetTouch (0).deltaPosition;
					// The touch's per-frame delta is negated so the view follows the finger.
					_transform.Translate(-position.x * camSpeed/3f * dentaTime,speedY,0);
				}else if (hasTouched && Input.touchCount == 0){
					drag = false;
					hasTouched = false;
				}
			}else if (!Application.isMobilePlatform){
				if(Input.GetButtonDown ("Fire1") ){
					lastPositon = Input.mousePosition;				
					hasTouched = true;
				}
				
				if(Input.GetButton("Fire1")){
					Vector3 lastTouchPos = Input.mousePosition;
					if(Vector2.Distance (lastTouchPos,lastPositon)>0.05f){
						drag = true;
					}
					// The mouse delta is taken against last frame's position, which is then
					// replaced, so each frame moves only by its own delta.
					Vector2 position = lastTouchPos - lastPositon;
					_transform.Translate(-position.x * camSpeed/3f * dentaTime,speedY,0);
					lastPositon = lastTouchPos;
				}else if(Input.GetButton("Horizontal")){
					drag = true;
					// Keys move at twice the axis value, in the pressed direction and without
					// negation.
					float hoz = 2 * Input.GetAxisRaw("Horizontal");
					_transform.Translate(hoz * camSpeed/3f * dentaTime, 0 ,0);
				}else{
					drag = false;
				}
			}
			
			float x = Mathf.Clamp(_transform.position.x, miniX, maxX);
			Vector3 pos = new Vector3(x,_transform.position.y,_transform.position.z);
			_transform.position = pos;
		}
		oldTime = Time.realtimeSinceStartup;
	}
	public void BGTranslate(float value){
		float x = _transform.position.x + value;
		x = Mathf.Clamp(x, miniX, maxX);
		_transform.position = new Vector3(x,_transform.position.y,_transform.position.z);
	}
	void OnPauseGame(){
		paused = true;
	}
	void OnResumeGame(){
		paused = false;
	}
}
