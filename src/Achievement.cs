/*
 * Pays out achievement rewards and switches panels while the achievement screen is open.
 * GetGoldAchivement acts only when the given text is in the player's waiting list. It moves the
 * entry to the received list, adds the amount to gold (or to _GoldBuy when diamon is true),
 * disables the button, saves, refreshes the page and shows the effect. Static flags and counters
 * hold tutorial and progress state.
 */
using UnityEngine;
using UnityEngine.UI;

public class Achievement : MonoBehaviour {

	public static bool Tutorial = false;
	public static bool TutorialCombat;
	public static bool TutHeroSkill;
	public static bool GetFreeGold;
	public static bool ShowNoticeSpecLevel;
	public AudioClip _Sound;

	public static AchievementStatus[] Achievements;

	public AchivementPage AchivementPage{get;set;}
	public GameObject _PlayBT;
	public GameObject _ChangePage;
	private PlayerData _data;
	void Start () {
		_data = GameObject.Find("PlayerCustom").GetComponent<PlayerData>();
	}

	void OnEnable(){
		_PlayBT.SetActive(false);
		_ChangePage.SetActive(true);
	}

	void OnDisable(){
		_ChangePage.SetActive(false);
	}

	public void GetGoldAchivement(string AchivementContent, int gold, Button bt, GameObject effect, bool diamon){
		if(_data._AchievementIdWait.Contains(AchivementContent)){
			// Count is checked before Remove, so 1 means this claim empties the waiting list and
			// the reward image is hidden.
			if(_data._AchievementIdWait.Count == 1){
				GameObject.Find("Reward").GetComponent<Image>().enabled = false;
			}
			GameObject.FindObjectOfType<SoundControl>().PlayOneSound(_Sound);
			_data._AchievementIdWait.Remove(AchivementContent);
			_data._AchievementReceived.Add(AchivementContent);
			if(!diamon){
				_data.gold += gold;
			}else{
				_data._GoldBuy += gold;
			}
			bt.interactable = false;
			SaveGame.Save();
			AchivementPage.ShowAchivement();
			effect.SetActive(true);
		}
	}

	public static int EnemyKilled;
	public static int UseSpell;
	public static int StarAchivementEarn;
	public static int StarEarned;
	public static int MaxLevelUnit;
	public static int MaxLevelHero;
	public static int MaxLevelSpell;
	public static int GoldUsed;
	public static int AchivementGoldUsed;
}
