/*
 * Draws a strip minimap. Icons for the two bases, the camera and each registered unit are placed
 * by scaling world x into canvas x, and two fill bars show how far each side's front has advanced.
 * SetUpMiniMap and RemoveMiniMap keep _units and _minimapIcon in step by index, and FixedUpdate
 * moves the icons and recomputes the fronts on every physics step.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MiniMap : MonoBehaviour {

	public Sprite _On;
	public Sprite _Off;

	public GameObject[] _MiniMapIcon;
	public Image[] _StatusBar;

	public RectTransform _Canvas;
	public Transform _LeftMiniMap;
	public Transform _RightMiniMap;

	float _x;
	float _enemyFront;
	float _playerFront;
	float _miniMapY;

	Vector2 _RightMiniMapPos;
	Vector2 _LeftMiniMapPos;

	Transform _cam;
	RectTransform _camRect;

	List<Transform> _units = new List<Transform>();
	List<RectTransform> _minimapIcon = new List<RectTransform>();

	void Start(){

		_cam = Camera.main.transform;
		_RightMiniMapPos = new Vector2(_RightMiniMap.position.x,1);
		_LeftMiniMapPos = new Vector2(_LeftMiniMap.position.x,1);
		// _x is the world span between the markers, and world x maps to canvas x as
		// x*Screen.width/2/_x. With markers at -10 and 10 and a 1280-wide screen, a unit at x 5
		// lands at 5*640/20 = 160.
		_x = _RightMiniMapPos.x-_LeftMiniMapPos.x;
		_playerFront = _LeftMiniMapPos.x;
		_enemyFront = _RightMiniMapPos.x;

		_StatusBar[0].rectTransform.sizeDelta=_StatusBar[1].rectTransform.sizeDelta=_StatusBar[2].rectTransform.sizeDelta = new Vector2(Screen.width/2,1);
		_StatusBar[3].rectTransform.sizeDelta=_StatusBar[4].rectTransform.sizeDelta = new Vector2(Screen.width/1.5f,1);
		foreach (Image item in _StatusBar){
			if(Screen.width>=1920){
				item.rectTransform.localScale = new Vector3(1,4,1);
			}
		}

		if(Screen.width<1920)
			_miniMapY = 20;
		else
			_miniMapY = -33f;

		RectTransform newIcon = ObjectPoolManager.CreatePooled(_MiniMapIcon[4],Vector2.zero*1000,Quaternion.identity).GetComponent<RectTransform>();
		newIcon.SetParent(_Canvas);
		newIcon.anchoredPosition = new Vector2(_LeftMiniMapPos.x*Screen.width/2/_x,_miniMapY);

			// The right base icon is skipped when levelToPlay is 999 or 997.
			if(PlayerData.Data.levelToPlay!=999 && PlayerData.Data.levelToPlay!=997){
				newIcon = ObjectPoolManager.CreatePooled(_MiniMapIcon[5],Vector2.zero*1000,Quaternion.identity).GetComponent<RectTransform>();
				newIcon.SetParent(_Canvas);
				newIcon.anchoredPosition = new Vector2(_RightMiniMapPos.x*Screen.width/2/_x,_miniMapY);
			}

		newIcon = ObjectPoolManager.CreatePooled(_MiniMapIcon[6],Vector2.zero*1000,Quaternion.identity).GetComponent<RectTransform>();
		newIcon.SetParent(_Canvas);
		newIcon.anchoredPosition = new Vector2(Screen.width/2/_x,_miniMapY);
		_camRect = newIcon;

		// Unit icons added later use a slightly different height than the base icons placed above.
		if(Screen.width<1920){
			_miniMapY = 17;
		}
		else
			_miniMapY = -39f;
	}

	public void SetUpMiniMap(Transform unit,bool boss){
		_units.Add(unit);
		RectTransform icon = null;
		if(unit.CompareTag("Player")){
			if(!boss){
				icon = ObjectPoolManager.CreatePooled(_MiniMapIcon[0],Vector2.zero*1000,Quaternion.identity).GetComponent<RectTransform>();
			}
			else
				icon = ObjectPoolManager.CreatePooled(_MiniMapIcon[2],Vector2.zero*1000,Quaternion.identity).GetComponent<RectTransform>();
		}
		else{
			if(!boss)
				icon = ObjectPoolManager.CreatePooled(_MiniMapIcon[1],Vector2.zero*1000,Quaternion.identity).GetComponent<RectTransform>();
			else
				icon = ObjectPoolManager.CreatePooled(_MiniMapIcon[3],Vector2.zero*1000,Quaternion.identity).GetComponent<RectTransform>();
		}
		icon.SetParent(_Canvas);
		// Keeps the camera icon drawn above newly added unit icons.
		_camRect.SetAsLastSibling();
		_minimapIcon.Add(icon);
	}

	public void RemoveMiniMap(Transform tran){
		// The icon shares the unit's index, so tran must have been registered; otherwise IndexOf
		// gives -1 and the lookup throws.
		int i = _units.IndexOf(tran);
		RectTransform _icon = _minimapIcon[i];
		_minimapIcon.Remove(_icon);
		_units.Remove(tran);
		ObjectPoolManager.DestroyPooled(_icon.gameObject);
	}

	void FixedUpdate(){
		_camRect.anchoredPosition = new Vector2((_cam.position.x*Screen.width/2/_x),_camRect.anchoredPosition.y);
		for (int i = 0 ; i < _units.Count ; i++){
			_minimapIcon[i].anchoredPosition = new Vector2(_units[i].position.x*Screen.width/2/_x,_miniMapY);
		}
		// Each ray starts at one base marker and takes its first hit on layer 8 or 9 while heading
		// toward the other base.
		_playerFront = Physics2D.Raycast(_RightMiniMapPos,-Vector2.right,Mathf.Infinity,1<<8).point.x;
		_enemyFront = Physics2D.Raycast(_LeftMiniMapPos,Vector2.right,Mathf.Infinity,1<<9).point.x;
		// Fill is the front's distance from its own base as a share of the span, plus 0.015. A
		// front at x 0, with the left marker at -10 and _x at 20, gives 0.515.
		_StatusBar[1].fillAmount = (_playerFront-_LeftMiniMapPos.x)/_x+0.015f;
		_StatusBar[2].fillAmount = (_RightMiniMapPos.x-_enemyFront)/_x+0.015f;
	}

	public void TurnMiniMap(Image image){
		if(_Canvas.gameObject.activeInHierarchy){
			image.sprite = _Off;
			_Canvas.gameObject.SetActive(false);
		}
		else{
			image.sprite = _On;
			_Canvas.gameObject.SetActive(true);
		}
		
	}
}
