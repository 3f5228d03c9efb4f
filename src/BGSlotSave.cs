/*
 * Slides a panel out to _TartgetPos and back to the origin in two phases: MoveBG starts the
 * outward move, the panel then waits there, and MoveUp releases the return. _moving locks out a
 * second MoveBG until the return ends or the object is disabled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BGSlotSave : MonoBehaviour {
	
	public Transform[] _Slot;
	public Vector2 _TartgetPos;
	public float _Speed;
	public RectTransform _Rect;

	bool _moveUp;
	bool _moving;

	// Use this for initialization
	void Start () {
	}
	
	void OnDisable(){
		// Disabling snaps the panel back to its rest position, even mid-move, and ends the move.
		_Rect.anchoredPosition = Vector2.zero;
		_moving = false;
	}

	public bool MoveBG(int id){
		if(!_moving){
			_moving = true;
			// Slots left as children of this transform ride along with the panel, and the others
			// are reparented to its parent and stay put. id 0 keeps slots 1 and 2, id 1 keeps slot
			// 2, and any other id keeps none.
			if(id == 0){
				_Slot[0].SetParent(transform.parent);
				_Slot[1].SetParent(transform);
				_Slot[2].SetParent(transform);
			}
			else if(id == 1){
				_Slot[0].SetParent(transform.parent);
				_Slot[1].SetParent(transform.parent);
				_Slot[2].SetParent(transform);
			}
			else{
				_Slot[0].SetParent(transform.parent);
				_Slot[1].SetParent(transform.parent);
				_Slot[2].SetParent(transform.parent);
			}
			StartCoroutine("Move");
			return true;
		}
		return false;
	}

	public void MoveUp(){
		if(_moving){
			// MoveUp is ignored until the panel has snapped exactly onto the target.
			if(_Rect.anchoredPosition == _TartgetPos){
				_moveUp = true;
			}
		}
	}

	IEnumerator Move(){
		_moveUp = false;

		while(!MathP.RoughlyEqual(_TartgetPos.y,_Rect.anchoredPosition.y)){
			_Rect.anchoredPosition = Vector3.MoveTowards(_Rect.anchoredPosition,_TartgetPos,_Speed*Time.deltaTime);
			yield return null;
		}
		_Rect.anchoredPosition = _TartgetPos;

		while(!_moveUp)
			yield return null;

		while(!MathP.RoughlyEqual(_Rect.anchoredPosition.y,0)){
			_Rect.anchoredPosition = Vector3.MoveTowards(_Rect.anchoredPosition,Vector2.zero,_Speed*Time.deltaTime);
			yield return null;
		}
		_Rect.anchoredPosition = Vector2.zero;
		_moveUp = false;
		_moving = false;
	}
}
