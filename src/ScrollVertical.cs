using UnityEngine;

/// <summary>
/// Drags this RectTransform up and down with the pointer, keeping its y between miniY and maxY.
/// </summary>
public class ScrollVertical : MonoBehaviour {

	public float miniY;
	public float maxY;

	RectTransform _rect;
	Vector3 _lastPosition;

	void Start(){
		_rect = GetComponent<RectTransform>();
	}

	void Update(){
		if(Input.GetButtonDown("Fire1"))
			_lastPosition = Input.mousePosition;
		if(Input.GetButton("Fire1")){
			// With fewer rows than fit on screen maxY is below miniY, and the list stays at miniY.
			float y = Mathf.Clamp(_rect.anchoredPosition.y + Input.mousePosition.y - _lastPosition.y, miniY, Mathf.Max(miniY, maxY));
			_rect.anchoredPosition = new Vector2(_rect.anchoredPosition.x, y);
			_lastPosition = Input.mousePosition;
		}
	}
}
