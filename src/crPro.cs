using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Create button of the profile slots: stores the typed name in the slot, starts that profile
/// with starting values and saves it, closes the input as cancel does, then opens the tutorial
/// choice. An empty name is refused. Needs a cancel component on this same object.
/// </summary>
public class crPro : MonoBehaviour {

	public StartTutorial _StartTutorial;
	/// <summary>
	/// What a new profile starts with: cards owned at level 1, and cards unlocked in the shops.
	/// </summary>
	public string[] _StartUnitCard, _StartSkillCard, _StartUnitUnlocked, _StartSkillUnlocked;
	public bool Creating{get;set;}

	public void ChoseBT(SlotProfile slot){
		string profileName = slot._InputField.GetComponent<InputField>().text.Trim();
		if(profileName == string.Empty)
			return;

		int id = slot.index;
		// Same default as CreateSlotPro: three empty names when nothing is saved yet.
		string[] names = PlayerPrefsX.GetStringArray("profileNames");
		if(names.Length == 0)
			names = new string[] { string.Empty, string.Empty, string.Empty };
		names[id] = profileName;
		PlayerPrefsX.SetStringArray("profileNames", names);

		PlayerData.Data.currentProfileIndex = id;
		NewProfile(PlayerData.Data);
		SaveGame.Save();

		GetComponent<cancel>().ChoseBT(slot);
		_StartTutorial.Slot = slot;
		_StartTutorial.transform.parent.gameObject.SetActive(true);
	}

	/// <summary>
	/// Puts back the starting values PlayerData and Achievement declare for everything
	/// SaveGame.Save keeps of a profile, then gives the starting cards.
	/// </summary>
	void NewProfile(PlayerData d){
		d.mySkillCard.Clear();
		d.myUnitCard.Clear();
		d.cardSkillUse.Clear();
		d.cardUnitUse.Clear();
		d.myLevelStar.Clear();
		d._AchievementIdWait.Clear();
		d._AchievementReceived.Clear();
		d.unitCardUnlocked.Clear();
		d.skillCardUnlocked.Clear();
		foreach(string card in _StartUnitCard)
			d.myUnitCard.Add(new MyCard(card, 1));
		foreach(string card in _StartSkillCard)
			d.mySkillCard.Add(new MyCard(card, 1));
		d.unitCardUnlocked.AddRange(_StartUnitUnlocked);
		d.skillCardUnlocked.AddRange(_StartSkillUnlocked);
		d.gold = d._GoldBuy = 2000;
		d.mana = d.introUnlock = d.SurvivalScore = d.ArenaScore = 0;
		d.Click = 10;
		d.Liked = d.Liked_Twi = d.Liked_Tum = false;
		Achievement.EnemyKilled = Achievement.UseSpell = Achievement.StarAchivementEarn = Achievement.StarEarned = 0;
		Achievement.MaxLevelUnit = Achievement.MaxLevelHero = Achievement.MaxLevelSpell = 0;
		Achievement.GoldUsed = Achievement.AchivementGoldUsed = 0;
		Achievement.Tutorial = Achievement.TutorialCombat = Achievement.TutHeroSkill = false;
		Achievement.GetFreeGold = Achievement.ShowNoticeSpecLevel = false;
		foreach(AchievementStatus status in Achievement.Achievements)
			status._Status = false;
	}
}
