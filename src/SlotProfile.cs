using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// One of the three profile slots. Its button on an empty slot opens the name input with its
/// create and cancel buttons; on a used slot it makes that profile current, reads back what
/// SaveGame.Save wrote for it and opens the level map.
/// </summary>
public class SlotProfile : MonoBehaviour {

	public Text _Name;
	public Text _Gold;
	public Text _Star;
	public Button _button;
	public GameObject _ButtonCr;
	public GameObject _ButtonCanel;
	public GameObject _InputField;
	[HideInInspector]
	public string displayName = string.Empty;

	/// <summary>
	/// Position of this slot in CreateSlotPro._Slot, which is also its profile number.
	/// </summary>
	public int index{
		get{ return System.Array.IndexOf(Camera.main.GetComponent<CreateSlotPro>()._Slot, this); }
	}

	public void SetUpSlot(int gold, int stars){
		if(displayName == string.Empty){
			_Name.text = "New Game";
			_Gold.text = _Star.text = string.Empty;
		}else{
			_Name.text = displayName;
			_Gold.text = gold.ToString();
			_Star.text = stars.ToString();
		}
	}

	public void ChoseBT(){
		if(displayName == string.Empty){
			// The background moves the lower slots away first; a tap while it still moves is
			// dropped.
			if(!FindObjectOfType<BGSlotSave>().MoveBG(index))
				return;
			Camera.main.GetComponent<CreateSlotPro>().EnableSlot(false);
			_Name.enabled = false;
			_InputField.SetActive(true);
			_ButtonCr.SetActive(true);
			_ButtonCanel.SetActive(true);
			GetComponent<DeleteProfile>()._CrPro.Creating = true;
		}else{
			LoadProfile(index);
			GameObject.Find("MenuControl").GetComponent<ApLoadLevel>().LoadMenu("mainMenu", "ChooseLevel", false);
		}
	}

	/// <summary>
	/// Called by cancel once the input is closed.
	/// </summary>
	public void Cancel(){
		_Name.enabled = true;
	}

	/// <summary>
	/// Reads the profile back key by key and in the order SaveGame.Save writes it.
	/// </summary>
	void LoadProfile(int id){
		PlayerData d = PlayerData.Data;
		d.currentProfileIndex = id;
		string[] key = PlayerPrefsX.GetStringArray(id.ToString());

		d.mySkillCard = LoadCards(key[0], key[2]);
		d.myUnitCard = LoadCards(key[1], key[3]);

		int[] other = PlayerPrefsX.GetIntArray(key[4]);
		d.gold = other[0];
		d.mana = other[1];
		d.introUnlock = other[2];
		d.SurvivalScore = other[3];
		d._GoldBuy = other[4];
		Achievement.EnemyKilled = other[5];
		Achievement.UseSpell = other[6];
		Achievement.StarAchivementEarn = other[7];
		Achievement.StarEarned = other[8];
		Achievement.MaxLevelUnit = other[9];
		Achievement.MaxLevelHero = other[10];
		Achievement.MaxLevelSpell = other[11];
		Achievement.GoldUsed = other[12];
		Achievement.AchivementGoldUsed = other[13];
		d.ArenaScore = other[14];

		int[] star = PlayerPrefsX.GetIntArray(key[5]);
		int[] starVeryHard = PlayerPrefsX.GetIntArray(key[6]);
		bool[] winVeryHard = PlayerPrefsX.GetBoolArray(key[7]);
		d.myLevelStar.Clear();
		for(int i = 0; i < star.Length; i++){
			LevelStar level = new LevelStar(star[i], starVeryHard[i]);
			level._WinVeryHard = winVeryHard[i];
			d.myLevelStar.Add(level);
		}

		bool[] status = PlayerPrefsX.GetBoolArray(key[8]);
		for(int i = 0; i < Achievement.Achievements.Length; i++)
			Achievement.Achievements[i]._Status = i < status.Length && status[i];

		d._AchievementIdWait = new List<string>(PlayerPrefsX.GetStringArray(key[9]));
		d._AchievementReceived = new List<string>(PlayerPrefsX.GetStringArray(key[10]));
		d.unitCardUnlocked = new List<string>(PlayerPrefsX.GetStringArray(key[11]));
		d.skillCardUnlocked = new List<string>(PlayerPrefsX.GetStringArray(key[12]));

		bool[] flag = PlayerPrefsX.GetBoolArray(key[13]);
		Achievement.Tutorial = flag[0];
		Achievement.GetFreeGold = flag[1];
		Achievement.TutHeroSkill = flag[2];
		d.Liked = flag[3];
		Achievement.ShowNoticeSpecLevel = flag[4];
		Achievement.TutorialCombat = flag[5];

		d.Liked_Twi = PlayerPrefs2.GetBool("LikeTwi" + id);
		d.Liked_Tum = PlayerPrefs2.GetBool("LikeTum" + id);
		d.Click = PlayerPrefs.GetInt("Click" + id);

		// Decks are not saved; the last profile's decks are not carried over.
		d.cardUnitUse.Clear();
		d.cardSkillUse.Clear();
	}

	List<MyCard> LoadCards(string nameKey, string levelKey){
		string[] names = PlayerPrefsX.GetStringArray(nameKey);
		int[] levels = PlayerPrefsX.GetIntArray(levelKey);
		List<MyCard> cards = new List<MyCard>();
		for(int i = 0; i < names.Length; i++)
			cards.Add(new MyCard(names[i], levels[i]));
		return cards;
	}
}
