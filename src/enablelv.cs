/*
 * Drives the level-select menu. It keeps the active card strip (MoveControl), fades between level
 * backgrounds, slides the strip each frame, places the difficulty panel and switches tabs.
 * ShowPopup cards call ChangeBG, MoveCardLevel, MoveCardLevelUndo and ShowLevelDifficult, and read
 * Delay, _Play and the level arrays. On the first Update after enabling, it refreshes every card
 * in lv and the notice badges, then selects tab 0. OnDisable resets this state so the next opening
 * starts over.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/*
 * enablelv
 * 
 * Enable other Component
 */ 

public class enablelv : MonoBehaviour {

	public GameObject _LikePanel;
	public GameObject _MoreGameBT;
	public Star _Star;
	public SoundControl _MenuControl;
	public CamControl _MoveBG;
	public Image _Tag;
	public Sprite[] _TagSprite;
	public RectTransform[] _TagCotnrol;
	public GameObject _PlayBT;
	public AchivementPage _AchivementPage;
	public Image _AchivementNotice;
	public Image _FreeGoldNotice;
	public LevelManager[] lv;
	public LevelManager[] specLv;
	public LoadBT _Play;
	public Image _ForwardBG;
	public Image AfterBG;
	public Sprite[] _LevelBackground;
	public Sprite[] starTex;
	public RectTransform[] _MoveControl;
	public RectTransform MoveControl{get;set;}
	public RectTransform _LevelCardSetting;
	public bool Delay{get;set;}
	private PlayerData _Data;
	private int levelHadPlay;
	private bool _flashing;
	private Color _black;
	private bool _moveRight;
	private bool _moveLeft;
	private RectTransform _this;
	private Vector2 _originPos;
	private bool _enable;
	private float _alpha = 1f;
	private int _ShowLevelDifficult;

	// Use this for initialization
	void Start () {
		_Data = GameObject.Find ("PlayerCustom").GetComponent<PlayerData> ();
		_this = GetComponent<RectTransform> ();
		_originPos = _this.anchoredPosition;
		_black = AfterBG.color;
		// The first strip is active until ChangeTag switches to tab 1's strip.
		MoveControl = _MoveControl[0];
		_MoveBG.maxX = _this.anchoredPosition.x;

	}

	void OnDisable(){
		_ShowLevelDifficult = 0;
		_flashing = false;
		_ForwardBG.color = AfterBG.color = _black;
		_ForwardBG.sprite = AfterBG.sprite = null;
		_enable = _moveRight = _moveLeft = false;
		// (200, 1000) is the resting place the difficulty panel returns to whenever no card is
		// chosen.
		_LevelCardSetting.anchoredPosition = new Vector2 (200f,1000f);
		foreach (RectTransform rect in _MoveControl) {
			rect.anchoredPosition = Vector2.zero;
		}
		_this.anchoredPosition = Vector2.zero;
		_PlayBT.SetActive (false);
	}

	public void ChangeBG(int bgid){
		_PlayBT.SetActive (true);
		// Both images go opaque white: the new sprite waits in AfterBG while _ForwardBG fades out
		// on top of it.
		AfterBG.color = _ForwardBG.color = new Color (1f, 1f, 1f);
		AfterBG.sprite = _LevelBackground [bgid];
		// A fade already running is not restarted.
		if (!_flashing) {
			StartCoroutine("Flashing");
		}
		// By 0.5 s the fade (2.5 alpha per second, about 0.4 s) has finished, so the front image
		// takes the new sprite unseen.
		Invoke ("ChangeForwardBG",.5f);
	}

	private void ChangeForwardBG(){
		_ForwardBG.sprite = AfterBG.sprite;
	}

	private IEnumerator Flashing() {
		_alpha = 1f;
		_flashing = true;
		while (_alpha > 0f) {
			_ForwardBG.color = new Color (1f, 1f, 1f, _alpha);
			_alpha -= 2.5f * Time.deltaTime;
			yield return null;
		}
		_ForwardBG.color = new Color (1f, 1f, 1f, 0f);
		_flashing = false;
	}

	public void MoveCardLevel(){
		_moveLeft = false;
		_moveRight = true;
	}

	public void MoveCardLevelUndo(ShowPopup popup){
		_LevelCardSetting.anchoredPosition = new Vector2 (200f,1000f);
		_moveRight = false;
		_moveLeft = true;
		// Despite its name, MoveRight only waits 0.5 s and then calls MoveFirstBG; by then the
		// strip, sliding left at 600 units/s from x 130, has reached zero (about 0.22 s).
		StartCoroutine ("MoveRight",popup);
	}

	private IEnumerator  MoveRight(ShowPopup popup){
		yield return new WaitForSeconds (.5f);
		popup.MoveFirstBG ();
	}

	void Update(){
		
		if (_moveRight) {
			// Reaching x 130 at 400 units per second takes about 0.33 s from rest.
			MoveControl.anchoredPosition = Vector2.MoveTowards(MoveControl.anchoredPosition
			                                                   ,new Vector2(130f,0f),400f * Time.deltaTime);
		}else if(_moveLeft){
			MoveControl.anchoredPosition = Vector2.MoveTowards(MoveControl.anchoredPosition
			                                                   ,new Vector2(0f,0f),600f * Time.deltaTime);
		}
		// _enable makes this block run once per enable; OnDisable clears it.
		if (!_enable) {
			_enable = true;
			foreach (LevelManager l in lv) {
				l._showPopup.Enable();
			}
			if(_Data._AchievementIdWait.Count != 0){
				_AchivementNotice.enabled = true;
			}else{
				_AchivementNotice.enabled = false;
			}
			if(!Achievement.GetFreeGold){
				_FreeGoldNotice.enabled = true;
			}else{
				_FreeGoldNotice.enabled = false;
			}
			ChangeTag(0);
		}
	}

	public void ChangeTag(int id){
		// ChangeTag does nothing until Achievement.Tutorial is true.
		if (Achievement.Tutorial) {
			_PlayBT.SetActive (false);
			if (id == 0) {
				// Example: with 5 saved levels the offset is 100.5 + 5*165 + 82.5 + 130 = 1138; at
				// width 1280, miniX = -(1138 - 1280) = 142, clamped to 0 below; at 1920 the offset
				// is doubled, so miniX = -(2276 - 1920) = -356.
				float positionOffset = 100.50f  // first block to bg border
					+ (_Data.myLevelStar.Count * (82.5f + 82.5f)) // level block + border
						+ 82.5f // locate last block to center block
						+ 130f; // moreGameBT when app not mobile
				if (Screen.width < 1920) {
					_MoveBG.miniX = -(positionOffset - Screen.width);
				}else{
					_MoveBG.miniX = -(positionOffset * 2 - Screen.width);
				}
				if(_MoveBG.miniX > 0f){
					_MoveBG.miniX = 0f;
				}
			} else if (id == 1) {
				float positionOffset = 1055.5f;
				if (Screen.width < 1920) {
					_MoveBG.miniX = -(positionOffset - Screen.width);
				}else{
					_MoveBG.miniX = -(positionOffset * 2 - Screen.width);
				}
				if(_MoveBG.miniX > 0f){
					_MoveBG.miniX = 0f;
				}
			}
			// Tab 3 claims the free gold once, saves and shows the like panel, hiding the
			// more-games button only on mobile; every other tab hides it.
			if (id == 3) {
				if(!Achievement.GetFreeGold){
					_FreeGoldNotice.enabled = false;
					Achievement.GetFreeGold = true;
					SaveGame.Save();
				}
				_LikePanel.SetActive(true);
				if (Application.isMobilePlatform) {
					_MoreGameBT.SetActive(false);
				}
			}else{
				_MoreGameBT.SetActive(false);
			}
			if(_MenuControl){
				_MenuControl.PlayButton();
			}
			_Tag.sprite = _TagSprite[id];
			// Only the control at index id stays active.
			for(int i = 0;i < _TagCotnrol.Length;i++ ){
				if(id == i){
					_TagCotnrol[id].gameObject.SetActive(true);
				}else{
					_TagCotnrol[i].gameObject.SetActive(false);
				}
			}
			_moveLeft = _moveRight = false;
			MoveControl.anchoredPosition = Vector2.zero;
			_LevelCardSetting.anchoredPosition = new Vector2 (200f,1000f);
			// Tabs 0 and 1 have their own strip and drag limits; other tabs turn off _MoveBG and
			// keep the last strip.
			if(id <= 1){
				_MoveBG.enabled = true;
				MoveControl = _MoveControl[id];
			}else{
				_MoveBG.enabled = false;
			}
			_this.anchoredPosition = _originPos;
			foreach(GameObject g in _AchivementPage._AchivementEffect){
				g.SetActive(false);
			}
		}
	}

	public void ChangeStarDisplay(LevelManager levelManager){
		foreach (LevelManager l in lv) {
			// Every card except the one passed refreshes its star display.
			if(l != levelManager){
				l.ChangeStarDisplay();
			}
		}
	}

	/**
	 * Hover Block but GreenBox keep move
	 * **/
	
	public void ShowLevelDifficult(RectTransform rect){
		StartCoroutine ("ShowLevelDifficultNow",rect);
	}
	
	private IEnumerator ShowLevelDifficultNow(RectTransform rect){
		// Each call waits 0.3 s, and only the last pending one moves the panel. With calls at 0 s
		// and 0.1 s, the first ends at 0.3 s with the count at 1 and does nothing; the second ends
		// at 0.4 s with the count at 0 and moves the panel.
		_ShowLevelDifficult++;
		yield return new WaitForSeconds (.3f);
		_ShowLevelDifficult--;
		if (_ShowLevelDifficult == 0) {
			_LevelCardSetting.anchoredPosition = rect.anchoredPosition;
		}
	}
}
