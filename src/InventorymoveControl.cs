/*
 * Lets the shop inventory strip be dragged sideways with one finger or the mouse, clamped between
 * miniX and maxX. Start derives those limits from the item count and the alignment rects, and
 * OnDisable returns the strip to its starting position. Drags count only below _limitY and only
 * while no "Cash(Clone)" or "CashDiamon(Clone)" object exists.
 */
using UnityEngine;

public class InventorymoveControl : MonoBehaviour {
	
	private bool hasTouched ;
	public RectTransform _AlignLeft;
	public RectTransform _AlignRight;
	public RectTransform _RectLimitY;
	public float miniX;
	public float maxX;

	public RectTransform _Rect;
	public Shop _Shop;
	// Use this for initialization
	void Start () {
		defaultPos = _Rect.anchoredPosition;
		// Items take 77 width below 1110 pixels of screen and 154 otherwise, with the alignment
		// offsets and height limit doubled to match. Example: 10 items, width 800, _AlignRight x
		// -100 and width 50 give miniX = -(770 - 800 + 100 + 50) = -120.
		if(Screen.width < 1110) {
			miniX = -(_Shop._Inventory.Length*77 - Screen.width - _AlignRight.anchoredPosition.x + _AlignRight.sizeDelta.x);
			_limitY = _RectLimitY.anchoredPosition.y + _RectLimitY.sizeDelta.y*2;
			maxX = _AlignLeft.anchoredPosition.x + _AlignLeft.sizeDelta.x ;
		}
		else{
			miniX = -(_Shop._Inventory.Length*154 - Screen.width - _AlignRight.anchoredPosition.x + _AlignRight.sizeDelta.x*2);
			_limitY = _RectLimitY.anchoredPosition.y + _RectLimitY.sizeDelta.y*2*2;
			maxX = _AlignLeft.anchoredPosition.x + _AlignLeft.sizeDelta.x*2 ;
		}

		// When the items fit on screen, miniX would exceed maxX; setting it equal to maxX pins the
		// strip in place.
		if(miniX > maxX){
			miniX = maxX;
		}

		// Non-skill shops start their bar at maxX, the largest allowed offset.
		if(!_Shop.isSkillShop){
			RectTransform bar = GetComponent<RectTransform>();
			bar.anchoredPosition = new Vector2(maxX,bar.anchoredPosition.y);
		}
	}
	
	Vector2 defaultPos;
	float _limitY;
	public float camSpeed = 10f;
	void OnDisable(){
		_Rect.anchoredPosition = defaultPos;
			if(!_Shop.isSkillShop){
			RectTransform bar = GetComponent<RectTransform>();
			bar.anchoredPosition = new Vector2(maxX,bar.anchoredPosition.y);
		}
	}
	
	void Update(){
		if(Application.isMobilePlatform){
			// The first frame with one touch only arms the drag, movement is applied from the next
			// frame on, and lifting all fingers disarms it.
			if(!hasTouched && Input.touchCount == 1){	
				hasTouched = true;
			} else if (hasTouched && Input.touchCount == 1){
				Vector2 touchPos = Input.GetTouch(0).position;
				if(touchPos.y < _limitY && GameObject.Find("CashDiamon(Clone)"  ) == null && GameObject.Find("Cash(Clone)"  ) == null){
					Vector2 delta = Input.GetTouch(0).deltaPosition;
					_Rect.Translate(delta.x * camSpeed, 0f, 0f); 
				}
			}else if(hasTouched && Input.touchCount == 0){
				hasTouched = false;
			}
		}
		else{
			if(Input.GetButtonDown("Fire1")){
				lastPositon = Input.mousePosition;
				hasTouched = true;
			}
			if(Input.GetButton("Fire1")){
				Vector3 mousePos = Input.mousePosition;
				if(mousePos.y < _limitY && GameObject.Find("CashDiamon(Clone)"  ) == null && GameObject.Find("Cash(Clone)"  ) == null){
					Vector2 delta = mousePos - lastPositon;
					_Rect.Translate(delta.x * camSpeed, 0f, 0f); 
					lastPositon = mousePos;
				}
			}
		}
		// Clamping runs every frame on both input paths, so even a fast drag cannot leave the
		// range.
		float xvalue = Mathf.Clamp(_Rect.anchoredPosition.x,miniX,maxX);
		Vector2 v2 = new Vector2(xvalue,_Rect.anchoredPosition.y);
		_Rect.anchoredPosition = v2;
	}
	Vector3 lastPositon;
}
