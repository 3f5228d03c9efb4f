/*
 * Runs the end-of-battle award screen. Start freezes time, reads the medal from the Battlelog and,
 * for most levels, saves it as the level's stars, updates star achievements and unlocks cards in
 * PlayerData. An outside call to ShowCardBG starts a per-frame animation in Update. The animation
 * slides a background card in, widens it, then shows an icon for each unlocked card, the buttons
 * or chest panel, and the text. ClickChest then pays one chest reward and saves.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Medal : MonoBehaviour
{
	public GameObject _ButtonMainMenu;
	public GameObject _ButtonRestart;
	public RectTransform _BGCard;
	public GameObject _Text;
	public AudioClip _Music;

	public Image[] _AwardImage;
	public RectTransform _Image;

	//state

	Battlelog battleLog;
	/// <summary>
	/// Read from Battlelog.Medal() unless levelToPlay is 999 or 997; stored as the level's stars
	/// and used as the unlock threshold in GetUnlockCard.
	/// </summary>
	int medal;

	private PlayerData setting;

	bool _moveRight = false;

	/// <summary>
	/// A quarter of the screen height on screens narrower than 1920 pixels, an eighth otherwise;
	/// e.g. a 1280 by 1080 screen gives 270.
	/// </summary>
	int _BgCardHeight;

	private List<string> _unitCardUnlocked = new List<string>();
	private List<string> _skillCardUnlocked = new List<string>();

	//chest 
	public GameObject ChestDislay;
	/// <summary>
	/// Set by the first chest opened, so ClickChest pays at most once per award screen.
	/// </summary>
	bool Click = false;

	public bool Tutorial { get; set; }

	/// <summary>
	/// Must be set before Start; without it GetUnlockCard unlocks nothing and only logs a warning.
	/// </summary>
	public LevelAI LVInfo { get; set; }

	// Use this for initialization
	void Start ()
	{
		// The card starts one screen width to the left, half as wide and a hundredth as tall as
		// the screen, and stays there until Update slides it in.
		_BGCard.anchoredPosition = new Vector2 (- Screen.width, 0);
		_BGCard.sizeDelta = new Vector2 (Screen.width / 2f, Screen.height / 100f);

		if (Screen.width < 1920) {
			_BgCardHeight = Screen.height / 4;
		} else {
			_BgCardHeight = Screen.height / 8;
		}
		transform.name = "Award";

		setting = GameObject.Find ("PlayerCustom").GetComponent<PlayerData> ();

		battleLog = GameObject.Find ("Battlelog").GetComponent<Battlelog> ();

		// state
		Camera.main.GetComponent<CamControl> ().allowMove = false;
		// Update still runs while time is stopped, and the card moves by fixed per-frame steps
		// rather than scaled time, so the animation still plays.
		Time.timeScale = 0;

		// Levels 999 and 997 read no medal and save, unlock and broadcast nothing; Update gives
		// them restart and menu buttons instead of chests.
		if (PlayerData.Data.levelToPlay != 999 && PlayerData.Data.levelToPlay != 997) {
			battleLog = GameObject.Find ("Battlelog").GetComponent<Battlelog> ();
			medal = battleLog.Medal ();
			// Level 998 reads the medal but saves and unlocks nothing; it only sends the pause
			// broadcast that SaveStar would otherwise send.
			if (setting.levelToPlay != 998) {
				SaveStar ();
				GetUnlockCard ();
			} else {
				GameObject[] allObjects = (GameObject[])GameObject.FindObjectsOfType (typeof(GameObject));
				foreach (GameObject go in allObjects) {
					go.SendMessage ("OnPauseGame", SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		// play music
		if (setting.enableMusic) {
			Camera.main.GetComponent<SoundControl> ().music.Stop ();
			Camera.main.GetComponent<SoundControl> ().PlayOneSound (_Music);
		}
	}

	public void ShowCardBG ()
	{
		// start show bg card
		_moveRight = true;
	}

	// Update is called once per frame
	void Update ()
	{
		if (_moveRight) {
			// Stage one moves x toward 0 by Screen.width / 50 per frame, about 50 frames. Stage
			// two grows the size toward full width and _BgCardHeight by Screen.height / 50 per
			// frame. MoveTowards lands exactly on its target, which lets these exact comparisons
			// end each stage.
			if (_BGCard.anchoredPosition.x != 0) {
				// set size of bg card
				_BGCard.anchoredPosition = Vector3.MoveTowards (_BGCard.anchoredPosition, new Vector2 (0, _BGCard.anchoredPosition.y), Screen.width / 50f);
			} else if (_BGCard.sizeDelta.y != _BgCardHeight) {
				// set size of bg card
				_BGCard.sizeDelta = Vector3.MoveTowards (_BGCard.sizeDelta, new Vector2 (Screen.width, _BgCardHeight), Screen.height / 50f);
			} else {
				// Reached once both targets are met; clearing the flag makes the setup below run a
				// single time.
				_moveRight = false;
				// The icon row is shifted left by 78 times the card count minus one, halved in
				// integer arithmetic, so it stays centred: 3 cards give 78, 2 give 39, and none
				// gives -39, a shift to the right.
				_Image.gameObject.SetActive (true);// show item

				//move position of child in bg card
				_Image.anchoredPosition = new Vector2 (_Image.anchoredPosition.x - 78 * (_unitCardUnlocked.Count + _skillCardUnlocked.Count - 1) / 2, _Image.anchoredPosition.y);
				// j counts icons actually filled, so _AwardImage needs at least as many entries as
				// there are unlocked cards.
				int j = 0;
				// unit card
				foreach (string name in _unitCardUnlocked) {
					GameObject cardPrefab = Resources.Load ("UnitCards/" + name) as GameObject;

					// The icon is the bottom-left 36 by 36 pixels of originImage, pivoted at its
					// corner.
					_AwardImage [j].sprite = Sprite.Create (cardPrefab.GetComponent<UnitCard> ().originImage, new Rect (0f, 0f, 36f, 36f), Vector2.zero);
					_AwardImage [j].gameObject.SetActive (true);
					_AwardImage [j].transform.GetChild (0).gameObject.SetActive (true);// set play sound
					j++;
				}

				// skill card
				foreach (string name in _skillCardUnlocked) {
					//load image of skill card
					GameObject cardPrefab = Resources.Load ("SkillCards/" + name) as GameObject;
					// A skill card with no prefab under SkillCards is skipped and takes no icon.
					if (cardPrefab) {
						_AwardImage [j].sprite = Sprite.Create (cardPrefab.GetComponent<SpellCard> ().originImage, new Rect (0f, 0f, 36f, 36f), Vector2.zero);
						_AwardImage [j].gameObject.SetActive (true);
						_AwardImage [j].transform.GetChild (1).gameObject.SetActive (true); // set play sound
						j++;
					}
				}

				if (PlayerData.Data.levelToPlay != 998) {
					PlayerData.Data._UltimateMobileScripts.ShowFullScreenAds (100);
				}

				//show text , main,restart,..
				if (PlayerData.Data.levelToPlay == 999 || PlayerData.Data.levelToPlay == 997) {
					// Every level other than 999 and 997 gets the chest panel instead of the
					// buttons.
					_ButtonRestart.SetActive (true);
					_ButtonMainMenu.SetActive (true);
					ChestDislay.SetActive (false);
				} else {
					ChestDislay.SetActive (true);
				}
				_Text.SetActive (true);
			}
		}
	}

	/// <summary>
	/// chest random reward
	/// </summary>
	/// <param name="slot">Slot.</param>
	public void ClickChest (int slot)
	{
		// Other levels roll i from 0 to 99 against band edges lowered by setting.Click. With Click
		// 1: 0–8 pays 50 + 5 × level gold, 9–29 pays 100 + 10 × level, 30–58 pays 500 + 20 ×
		// level, 59–73 pays 1000 + 50 × level, 74–76 pays 2500 + 100 × level. Then 77–86 gives
		// nothing, 87–94 gives 15 + level gems, 95–98 gives 50 gems and 99 gives 100 gems. At
		// level 4 the first band pays 70 gold.
		if (PlayerData.Data.levelToPlay != 998) {
			if (!Click) {
				int i = Random.Range (0, 100); // chance
				// Each step of Click moves one value from this first gold band to the 50-gem band,
				// while the bands between keep their widths; at Click 10 this band is empty.
				if (i < 10 - setting.Click) { 
					setting.gold += 50 + 5 * setting.levelToPlay;
					ChestDislay.transform.GetChild (3).GetComponent<Text> ().text = "YOU HAVE FOUND <color=#E8E055>" + (50 + 5 * setting.levelToPlay).ToString () + "</color> Gold";
					// ChestDislay children 0–2 are the slots and child 3 the result text. In the
					// picked slot child 5 marks gold, 6 gems and 7 nothing, while every slot hides
					// child 0 and the other two slots show child 4.
					ChestDislay.transform.GetChild (slot).GetChild (5).gameObject.SetActive (true);
					for (int j = 0; j < 3; j++) {
						ChestDislay.transform.GetChild (j).GetChild (0).gameObject.SetActive (false);
						if (j != slot) {
							ChestDislay.transform.GetChild (j).GetChild (4).gameObject.SetActive (true);
						}
					}
				} else if (i < 31 - setting.Click) {
					setting.gold += 100 + 10 * setting.levelToPlay;
					ChestDislay.transform.GetChild (3).GetComponent<Text> ().text = "YOU HAVE FOUND <color=#E8E055>" + (100 + 10 * setting.levelToPlay).ToString () + "</color> Gold";
					ChestDislay.transform.GetChild (slot).GetChild (5).gameObject.SetActive (true);
					for (int j = 0; j < 3; j++) {
						ChestDislay.transform.GetChild (j).GetChild (0).gameObject.SetActive (false);
						if (j != slot) {
							ChestDislay.transform.GetChild (j).GetChild (4).gameObject.SetActive (true);
						}
					}
				} else if (i < 60 - setting.Click) {
					setting.gold += 500 + 20 * setting.levelToPlay;
					ChestDislay.transform.GetChild (3).GetComponent<Text> ().text = "YOU HAVE FOUND <color=#E8E055>" + (500 + 20 * setting.levelToPlay).ToString () + "</color> Gold";
					ChestDislay.transform.GetChild (slot).GetChild (5).gameObject.SetActive (true);
					for (int j = 0; j < 3; j++) {
						ChestDislay.transform.GetChild (j).GetChild (0).gameObject.SetActive (false);
						if (j != slot) {
							ChestDislay.transform.GetChild (j).GetChild (4).gameObject.SetActive (true);
						}
					}
				} else if (i < 75 - setting.Click) {
					setting.gold += 1000 + 50 * setting.levelToPlay;
					ChestDislay.transform.GetChild (3).GetComponent<Text> ().text = "YOU HAVE FOUND <color=#E8E055>" + (1000 + 50 * setting.levelToPlay).ToString () + "</color> Gold";
					ChestDislay.transform.GetChild (slot).GetChild (5).gameObject.SetActive (true);
					for (int j = 0; j < 3; j++) {
						ChestDislay.transform.GetChild (j).GetChild (0).gameObject.SetActive (false);
						if (j != slot) {
							ChestDislay.transform.GetChild (j).GetChild (4).gameObject.SetActive (true);
						}
					}
				} else if (i < 78 - setting.Click) {
					setting.gold += 2500 + 100 * setting.levelToPlay;
					ChestDislay.transform.GetChild (3).GetComponent<Text> ().text = "YOU HAVE FOUND <color=#E8E055>" + (2500 + 100 * setting.levelToPlay).ToString () + "</color> Gold";
					ChestDislay.transform.GetChild (slot).GetChild (5).gameObject.SetActive (true);
					for (int j = 0; j < 3; j++) {
						ChestDislay.transform.GetChild (j).GetChild (0).gameObject.SetActive (false);
						if (j != slot) {
							ChestDislay.transform.GetChild (j).GetChild (4).gameObject.SetActive (true);
						}
					}
				} else if (i < 88 - setting.Click) {
					ChestDislay.transform.GetChild (3).GetComponent<Text> ().text = "YOU HAVE FOUND NOTHING";
					ChestDislay.transform.GetChild (slot).GetChild (7).gameObject.SetActive (true);
					for (int j = 0; j < 3; j++) {
						ChestDislay.transform.GetChild (j).GetChild (0).gameObject.SetActive (false);
						if (j != slot) {
							ChestDislay.transform.GetChild (j).GetChild (4).gameObject.SetActive (true);
						}
					}
				} else if (i < 96 - setting.Click) {
					setting._GoldBuy += 15 +  setting.levelToPlay;
					ChestDislay.transform.GetChild (3).GetComponent<Text> ().text = "YOU HAVE FOUND <color=#46C7D5>" + (15 + setting.levelToPlay).ToString () + "</color> Gem";
					ChestDislay.transform.GetChild (slot).GetChild (6).gameObject.SetActive (true);
					for (int j = 0; j < 3; j++) {
						ChestDislay.transform.GetChild (j).GetChild (0).gameObject.SetActive (false);
						if (j != slot) {
							ChestDislay.transform.GetChild (j).GetChild (4).gameObject.SetActive (true);
						}
					}
				} else if (i < 98) {
					setting._GoldBuy += 50;
					ChestDislay.transform.GetChild (3).GetComponent<Text> ().text = "YOU HAVE FOUND <color=#46C7D5>50</color> Gem";
					ChestDislay.transform.GetChild (slot).GetChild (6).gameObject.SetActive (true);
					for (int j = 0; j < 3; j++) {
						ChestDislay.transform.GetChild (j).GetChild (0).gameObject.SetActive (false);
						if (j != slot) {
							ChestDislay.transform.GetChild (j).GetChild (4).gameObject.SetActive (true);
						}
					}
					// Only the 50 and 100 gem results lower Click, never below 1, which widens the
					// first gold band for later chests.
					if (setting.Click > 1) {
						setting.Click -= 1;
					}
				} else if (i == 98) {
					setting._GoldBuy += 50;
					ChestDislay.transform.GetChild (3).GetComponent<Text> ().text = "YOU HAVE FOUND <color=#46C7D5>50</color> Gem";
					ChestDislay.transform.GetChild (slot).GetChild (6).gameObject.SetActive (true);
					for (int j = 0; j < 3; j++) {
						ChestDislay.transform.GetChild (j).GetChild (0).gameObject.SetActive (false);
						if (j != slot) {
							ChestDislay.transform.GetChild (j).GetChild (4).gameObject.SetActive (true);
						}
					}
					if (setting.Click > 1) {
						setting.Click -= 1;
					}
				} else {
					setting._GoldBuy += 100;
					ChestDislay.transform.GetChild (3).GetComponent<Text> ().text = "YOU HAVE FOUND <color=#46C7D5>100</color> Gem";
					ChestDislay.transform.GetChild (slot).GetChild (6).gameObject.SetActive (true);
					for (int j = 0; j < 3; j++) {
						ChestDislay.transform.GetChild (j).GetChild (0).gameObject.SetActive (false);
						if (j != slot) {
							ChestDislay.transform.GetChild (j).GetChild (4).gameObject.SetActive (true);
						}
					}
					if (setting.Click > 1) {
						setting.Click -= 1;
					}
				}
				SaveGame.Save ();

				Click = true;
			}
		} else {
			// Level 998 pays a flat 100 gold, also only once.
			if (!Click) {
				setting.gold += 100;
				ChestDislay.transform.GetChild (3).GetComponent<Text> ().text = "YOU HAVE FOUND <color=#E8E055>100</color> Gold";
				ChestDislay.transform.GetChild (slot).GetChild (5).gameObject.SetActive (true);
				for (int j = 0; j < 3; j++) {
					ChestDislay.transform.GetChild (j).GetChild (0).gameObject.SetActive (false);
					if (j != slot) {
						ChestDislay.transform.GetChild (j).GetChild (4).gameObject.SetActive (true);
					}
				}
				SaveGame.Save ();
				Click = true;
			}
		}
	} // click

	/// <summary>
	/// Writes this result into setting.myLevelStar, indexed from levelToPlay - 1, then updates the
	/// star achievements.
	/// </summary>
	void SaveStar ()
	{
		// pause all
		GameObject[] allObjects = (GameObject[])GameObject.FindObjectsOfType (typeof(GameObject));
		foreach (GameObject go in allObjects) {
			go.SendMessage ("OnPauseGame", SendMessageOptions.DontRequireReceiver);
		}

		// On a first clear the new LevelStar(0, 0) sits at levelToPlay - 1 only when levelToPlay
		// is exactly Count + 1; e.g. 4 entries and level 5 give index 4.
		if (setting.levelToPlay > setting.myLevelStar.Count) {
			setting.introUnlock++;
			setting.myLevelStar.Add (new LevelStar (0, 0));

			// level star < 3
			if (setting.levelDifficult <= 2) {
				setting.myLevelStar [setting.levelToPlay - 1]._LevelStar = medal;
			} else { // star >=3 : veryhard mode
				setting.myLevelStar [setting.levelToPlay - 1]._LevelStarVeryHard = medal;
			}

			// A three-star first clear sets ShowUnlockVeryHard to this level on any difficulty; a
			// replay sets it only when the normal stars rise to 3.
			if (medal == 3) {
				setting.ShowUnlockVeryHard = setting.levelToPlay;
			}

			if (setting.levelToPlay == 6) {
				Debug.Log ("unlock survival");
				Achievement.ShowNoticeSpecLevel = true;
			}


		} else {
			// level star < 3
			if (setting.levelDifficult <= 2) {
				// Replays only raise a stored count; a worse result changes nothing.
				if (setting.myLevelStar [setting.levelToPlay - 1]._LevelStar < medal) {
					if (medal == 3) {
						setting.ShowUnlockVeryHard = setting.levelToPlay;
					}
					setting.myLevelStar [setting.levelToPlay - 1]._LevelStar = medal;
				}
			} else { // star >=3 : veryhard mode
				if (setting.myLevelStar [setting.levelToPlay - 1]._LevelStarVeryHard < medal) {
					setting.myLevelStar [setting.levelToPlay - 1]._LevelStarVeryHard = medal;
				}
			}

			// first is true only if no level has _WinVeryHard yet, checked before this level is
			// marked; _GoldBuy gains 1 only the first time this level is won at difficulty 3.
			if (setting.levelDifficult == 3) {
				bool first = true;
				foreach (LevelStar lvStar in setting.myLevelStar) {
					if (lvStar._WinVeryHard) {
						first = false;
					}
				}
				if (!setting.myLevelStar [setting.levelToPlay - 1]._WinVeryHard) {
					setting._GoldBuy++;
				}

				setting.myLevelStar [setting.levelToPlay - 1]._WinVeryHard = true;

				if (first) {
					// show notice
					setting.ShowAchivementRunTimes ("WIN VERY HARD", false);
				}
			}

		}

		int totalStars = 0;
		foreach (LevelStar lvStar in setting.myLevelStar) {
			totalStars += lvStar._LevelStar + lvStar._LevelStarVeryHard;
		}

		// Each threshold fires once, guarded by StarAchivementEarn, and several can fire in one
		// call: a counter of 0 and 10 stars show the 3 and 9 star notices and leave the counter at
		// 2.
		if (totalStars >= 3 && Achievement.StarAchivementEarn < 1) {
			setting.ShowAchivementRunTimes ("EARN 3 STAR", false);
			Achievement.StarAchivementEarn++;
		}
		if (totalStars >= 9 && Achievement.StarAchivementEarn < 2) {
			setting.ShowAchivementRunTimes ("EARN 9 STAR", false);
			Achievement.StarAchivementEarn++;
		}
		if (totalStars >= 15 && Achievement.StarAchivementEarn < 3) {
			setting.ShowAchivementRunTimes ("EARN 15 STAR", false);
			Achievement.StarAchivementEarn++;
		}
		if (totalStars >= 30 && Achievement.StarAchivementEarn < 4) {
			setting.ShowAchivementRunTimes ("EARN 30 STAR", false);
			Achievement.StarAchivementEarn++;
		}
		if (totalStars >= 45 && Achievement.StarAchivementEarn < 5) {
			setting.ShowAchivementRunTimes ("EARN 45 STAR", false);
			Achievement.StarAchivementEarn++;
		}
		if (totalStars >= 60 && Achievement.StarAchivementEarn < 6) {
			setting.ShowAchivementRunTimes ("EARN 60 STAR", false);
			Achievement.StarAchivementEarn++;
		}

		if (Achievement.StarEarned < totalStars) {
			Achievement.StarEarned = totalStars;
		}
	}

	/// <summary>
	/// Cards go into both setting's persistent lists and the lists Update shows; a card already
	/// owned is skipped, so it is neither duplicated nor shown again.
	/// </summary>
	void GetUnlockCard ()
	{
		if (LVInfo) {
			if (medal >= 2) {
				foreach (string str in LVInfo.UnitCardUnlock) {
					if (!setting.unitCardUnlocked.Contains (str)) { // chua unlock
						_unitCardUnlocked.Add (str);
						setting.unitCardUnlocked.Add (str);
					}
				}
			}

			// Boss card 0 needs three stars; boss card 1 needs difficulty 3 or more whatever the
			// medal; skill cards need no medal at all.
			if (medal >= 3 && LVInfo.BossCardUnlock.Length > 0) {
				if (!setting.unitCardUnlocked.Contains (LVInfo.BossCardUnlock [0])) { // chua unlock
					_unitCardUnlocked.Add (LVInfo.BossCardUnlock [0]);
					setting.unitCardUnlocked.Add (LVInfo.BossCardUnlock [0]);
				}
			}

			if (setting.levelDifficult >= 3 && LVInfo.BossCardUnlock.Length > 1) {
				if (!setting.unitCardUnlocked.Contains (LVInfo.BossCardUnlock [1])) { // chua unlock
					_unitCardUnlocked.Add (LVInfo.BossCardUnlock [1]);
					setting.unitCardUnlocked.Add (LVInfo.BossCardUnlock [1]);
				}
			}

			// skill
			foreach (string str in LVInfo.SkillCardUnlock) {
				if (!setting.skillCardUnlocked.Contains (str)) { // chua unlock
					_skillCardUnlocked.Add (str);
					setting.skillCardUnlocked.Add (str);
				}
			}
		} else {
			Debug.LogWarning ("where is award :(((( ");
		}
	}
}
