/*
 * A level-select card: a click stores the chosen level in the shared PlayerData and swaps the menu
 * background through enablelv. It also slides the card strip and auto-selects the difficulty
 * button whose index is 1. Enable uses the saved star list to decide whether the card shows and
 * which hero images turn black-and-white. Hover and Exit move child texts and swap sprites for a
 * pressed look, while Exit and OnDisable restore the idle layout. Cards share state through
 * enablelv: Delay throttles clicks, and _Play.lv records the selected card so the others can tell
 * it apart.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowPopup : MonoBehaviour {

	public int bgId;
	public int level;
	public Sprite _PressSprite;
	public Sprite _OldSprite;
	public RectTransform[] _Text;
	public RectTransform _Canvas;
	public RectTransform _Parent;
	public enablelv _bg;
	public Image _Hero1;
	public Image _Hero2;

	public bool Unlock{ get; set; }
	protected PlayerData d;
	private LevelDifficulBT[] _difficulBT;
	private LevelManager _levelManager;

	void Awake () {
		d = GameObject.Find ("PlayerCustom").GetComponent<PlayerData> ();
		// ChoseBT is hooked to the card's own Button in Awake, so every click goes through the
		// Unlock and Delay checks.
		GetComponent<Button> ().onClick.AddListener(() => {ChoseBT();});
		_difficulBT = _bg._LevelCardSetting.GetComponentsInChildren<LevelDifficulBT>();
		_levelManager = GetComponent<LevelManager> ();
	}

	protected virtual void ChoseBT(){
		// Delay blocks every card for one second after a background change; the Invoke below calls
		// AllowChooseLevel to clear it.
		if (Unlock && !_bg.Delay) {
			_bg._Play.lv = _levelManager;
			// bgId is 1-based into enablelv's background list (bgId 3 shows index 2); bgId 0 skips
			// the background change and strip movement and only sets difficulty 1 and shows the
			// play button.
			if(bgId != 0){
				_bg.Delay = true;
				Invoke("AllowChooseLevel",1f);
				_bg.ChangeBG(bgId - 1);
				// When the strip is at rest the cards move at once; otherwise MoveCardLevelUndo
				// slides it back first and calls MoveFirstBG on this card 0.5 s later.
				if (_bg.MoveControl.anchoredPosition == Vector2.zero) {
					MoveFirstBG ();
				}else{
					_bg.MoveCardLevelUndo(this);
				}
				foreach( LevelDifficulBT bt in _difficulBT){
					bt.LevelManager = _levelManager;
					if(bt.difficulIndex == 1){
						bt.ChoseBT();
					}
				}
			}else{
				d.levelDifficult = 1;
				_bg._PlayBT.SetActive(true);
			}
			d.levelToPlay = level;
			// Exit leaves alone the card whose LevelManager equals _Play.lv (set above), so the
			// chosen card keeps its pressed look while the others reset.
			if(!_levelManager._Ismode){
				foreach(LevelManager l in _bg.lv){
					l.GetComponent<ShowPopup>().Exit();
				}
			}else{
				foreach(LevelManager l in _bg.specLv){
					l.GetComponent<ShowPopup>().Exit();
				}
			}
		}
	}

	public void MoveFirstBG(){
		// Cards with a higher level are moved under MoveControl so they slide right with it,
		// opening a gap after this card; this card and lower ones stay under _Parent.
		ShowPopup[] popups = _Parent.GetComponentsInChildren<ShowPopup> ();
		foreach (ShowPopup popup in popups) {
			if(popup.level > level){
				popup.transform.SetParent(_bg.MoveControl); 
			}else{
				popup.transform.SetParent(_Parent); 
			}
		}
		_bg.ShowLevelDifficult(GetComponent<RectTransform> ());
		d.levelToPlay = level;
		foreach( LevelDifficulBT bt in _difficulBT){
			bt.Active();
		}
		_bg.MoveCardLevel ();
	}

	private void AllowChooseLevel(){
		_bg.Delay = false;
	}

	public void Enable(){
		// myLevelStar holds one entry per reached level, and level is 1-based: with 4 entries,
		// levels 1 to 4 show their star state, level 5 shows as the next unplayed level, and level
		// 6 and up are hidden.
		if (d.myLevelStar.Count >= level) {
			gameObject.SetActive (true);
			// Three stars greys _Hero1 and shows _Hero2 on top, which is greyed too only once the
			// level was won on very hard.
			if (d.myLevelStar[level - 1]._LevelStar == 3) {
				if (_Hero1) {
					_Hero1.material = d._BlackWhite;
				}
				if (_Hero2) {
					_Hero2.transform.SetAsLastSibling ();
					_Hero2.gameObject.SetActive (true);
					if (d.myLevelStar[level - 1]._WinVeryHard) {
						_Hero2.material = d._BlackWhite;
					}else{
						_Hero2.material = null;
					}
				}
			}else{
				if(_Hero1){
					_Hero1.material = null;
					if(_Hero2){
						_Hero2.gameObject.SetActive(false);
					}
				}
			}
		}else if (d.myLevelStar.Count == level - 1){
			gameObject.SetActive (true);
			if(_Hero2){_Hero2.gameObject.SetActive(false);}
			if(_Hero1){
				_Hero1.gameObject.SetActive(true);
				_Hero1.material = null;
			}
		}else{
			gameObject.SetActive (false);
		}
	}

	public void Hover(){
		if (_PressSprite) {
			RectTransform[] rect = GetComponentsInChildren<RectTransform> ();
			// GetComponentsInChildren returns this object's own RectTransform first, so [1] and
			// [2] are the first two children in hierarchy order.
			rect [1].anchoredPosition = new Vector2 (0f, 48f);
			rect [2].anchoredPosition = new Vector2 (0f, -43f);
			if (rect.Length >= 4) {
				rect [3].anchoredPosition = new Vector2 (rect [3].anchoredPosition.x, 4f);
			}
			if (rect.Length >= 5) {
				rect [4].anchoredPosition = new Vector2 (rect [4].anchoredPosition.x, 4f);
			}
			GetComponent<Image> ().sprite = _PressSprite;
		} else {
			// Cards without a press sprite move their _Text labels instead and start the Animator
			// for the hover effect.
			_Text [0].anchoredPosition = new Vector2 (0f, 45f);
			_Text [1].anchoredPosition = new Vector2 (0f, -46f);
			GetComponent<Animator> ().enabled = true;
		}
	}

	public void Exit(){
		// The rest positions here (44 and -47, with 0 for the extra children) are the Hover values
		// shifted back by 4 units.
		if (_bg._Play.lv != _levelManager) {
			if (_PressSprite) {
				RectTransform[] rect = GetComponentsInChildren<RectTransform> ();
				if (rect.Length >= 2) {
					rect [1].anchoredPosition = new Vector2 (0f, 44f);
				}
				if (rect.Length >= 3) {
					rect [2].anchoredPosition = new Vector2 (0f, -47f);
				}
				if (rect.Length >= 4) {
					rect [3].anchoredPosition = new Vector2 (rect [3].anchoredPosition.x, 0f);
				}
				if (rect.Length >= 5) {
					rect [4].anchoredPosition = new Vector2 (rect [4].anchoredPosition.x, 0f);
				}
				GetComponent<Image> ().sprite = _OldSprite;
			} else {
				_Text [0].anchoredPosition = new Vector2 (0f, 44f);
				_Text [1].anchoredPosition = new Vector2 (0f, -47f);
				GetComponent<Animator> ().enabled = false;
				GetComponent<Image> ().sprite = _OldSprite;
				GetComponent<Image> ().SetNativeSize (); 
			}
		}
	}

	/// <summary>
	/// Same reset as Exit but without the selection check, so a card disabled while selected still
	/// comes back idle.
	/// </summary>
	void OnDisable(){
		if (_PressSprite) {
			RectTransform[] rect = GetComponentsInChildren<RectTransform> ();
			if (rect.Length >= 2) {
				rect [1].anchoredPosition = new Vector2 (0f, 44f);
			}
			if (rect.Length >= 3) {
				rect [2].anchoredPosition = new Vector2 (0f, -47f);
			}
			if (rect.Length >= 4) {
				rect [3].anchoredPosition = new Vector2 (rect [3].anchoredPosition.x, 0f);
			}
			if (rect.Length >= 5) {
				rect [4].anchoredPosition = new Vector2 (rect [4].anchoredPosition.x, 0f);
			}
			GetComponent<Image> ().sprite = _OldSprite;
		} else {
			_Text [0].anchoredPosition = new Vector2 (0f, 44f);
			_Text [1].anchoredPosition = new Vector2 (0f, -47f);
			GetComponent<Animator> ().enabled = false;
			GetComponent<Image> ().sprite = _OldSprite;
			GetComponent<Image> ().SetNativeSize (); 
		}
	}
}
