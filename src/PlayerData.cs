/*
 * Holds the player's progress and the card database, shared through the static Data property. An
 * instance becomes Data only when it is the sole object tagged Data; it then parses the unit and
 * skill XML into base and per-level upgrade CardInventory lists. The CardInventory constructor
 * later combines those lists into a card's stats at a given level. ShowAchivementRunTimes unlocks
 * achievements, queues them in _AchievementIdWait and saves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Role flags for one unit type. The UnitName of each AllUnits entry also selects which XML entries
/// LoadUnitCard reads.
/// </summary>
[System.Serializable]
public class Unit
{
	public string UnitName;
	public bool Boss;
	public bool Ranger;
	public bool AntiRanger;
	public bool Fly;
	public bool TankerArmor;
	public bool TankerMagic;
	public bool Mage;
	public bool AntiMage;
	public bool Immu;
	public bool Invisible;
	public bool TrueSight;
	public bool Building;
	public bool AntiBuilding;
	public Unit(){}
	/// <summary>
	/// Copies the flags from the first AllUnits entry whose UnitName matches; with no match, every
	/// flag stays false.
	/// </summary>
	public Unit(PlayerData data,string UnitName)
	{
		foreach(Unit u in data.AllUnits){
			if(u.UnitName==UnitName){
				this.Boss=u.Boss;
				this.Ranger=u.Ranger;
				this.AntiRanger=u.AntiRanger;
				this.Fly=u.Fly;
				this.TankerArmor=u.TankerArmor;
				this.TankerMagic=u.TankerMagic;
				this.Mage=u.Mage;
				this.AntiMage=u.AntiMage;
				this.Immu=u.Immu;
				this.Invisible=u.Invisible;
				this.TrueSight=u.TrueSight;
				this.Building=u.Building;
				this.AntiBuilding=u.AntiBuilding;
				break;
			}
		}
	}
}
[System.Serializable]
public class MyCard
{
	public string cardName;
	public int level;
	public MyCard(string cardName,int level)
	{
		this.cardName=cardName;
		this.level=level;
	}
}
[System.Serializable]
public class LevelStar
{
	public int _LevelStar;
	public int _LevelStarVeryHard;
	public bool _WinVeryHard;
	public LevelStar(int _LevelStar,int _LevelStarVeryHard){
		this._LevelStar=_LevelStar;
		this._LevelStarVeryHard=_LevelStarVeryHard;
	}
}
/// <summary>
/// Stats of one card. Base lists hold level-1 values and the Up lists hold the amount added per
/// level; the two-argument constructor combines them. For skills, costIngame is the magic cost and
/// durationSpeed is the duration; for units, durationSpeed is the move speed.
/// </summary>
[System.Serializable]
public class CardInventory
{
	public string cardName=string.Empty;
	public int level=1;
	public bool skillCard=true;
	public AudioClip _AchivementSound;
	public float coolDown;
	public float power;
	public int costIngame;
	public int maxHP;
	public float defense;
	public float armor;
	public float magicRes;
	public float lastStandTime;
	public int maxBuy;
	public int cost;
	public float range;
	public float durationSpeed;
	public float idieTime;
	public CardInventory(){}
	/// <summary>
	/// Needs the PlayerCustom object and a card with this name in both the base list and the
	/// upgrade list of the chosen kind. Otherwise CardRoot or upgrade stays null and the field
	/// reads below throw.
	/// </summary>
	public CardInventory(string name,int l,bool isSkill=false)
	{
		PlayerData data=GameObject.Find("PlayerCustom").GetComponent<PlayerData>();
		CardInventory upgrade=null;
		CardInventory CardRoot=null;
		if(isSkill){
			foreach(CardInventory ci in data._SkillCardData){
				if(ci.cardName==name)
				{
					CardRoot=ci;
					break;
				}
			}
			foreach(CardInventory cu in data._SkillCardDataUp){
				if(cu.cardName==name)
				{
					upgrade=cu;
					break;
				}
			}
		}else{
			foreach(CardInventory ci in data._UnitCardData){
				if(ci.cardName==name)
				{
					CardRoot=ci;
					break;
				}
			}
			foreach(CardInventory cu in data._UnitCardDataUp){
				if(cu.cardName==name)
				{
					upgrade=cu;
					break;
				}
			}
		}
		this.cardName=CardRoot.cardName;
		this.level=l;
		this.skillCard=CardRoot.skillCard;
		// Each scaled stat is base + (l-1) * step: power 10 with step 2 at level 3 gives 10 + 2*2
		// = 14, and level 1 gives the base alone. The upgrade entries never set coolDown, or range
		// for units, so those values stay at base at every level.
		this.coolDown=CardRoot.coolDown+(l-1)*upgrade.coolDown;
		this.costIngame=CardRoot.costIngame;
		this.power=CardRoot.power+(l-1)*upgrade.power;
		this.range=CardRoot.range+(l-1)*upgrade.range;
		this.durationSpeed=CardRoot.durationSpeed+(l-1)*upgrade.durationSpeed;

		// Level 1 takes the shop price; any higher level takes the upgrade entry's single price,
		// which is not scaled by level.
		if(l==1){
			this.cost=CardRoot.cost;
		}else{
			this.cost=upgrade.cost;
		}
		// Skill cards leave HP, defense, armor, magic resistance, maxBuy and the time fields at
		// their defaults.
		if(isSkill){
			
		}else{
			this.maxHP=CardRoot.maxHP+(l-1)*upgrade.maxHP;
			this.defense=CardRoot.defense+(l-1)*upgrade.defense;
			this.armor=CardRoot.armor+(l-1)*upgrade.armor;
			this.magicRes=CardRoot.magicRes+(l-1)*upgrade.magicRes;
			this.maxBuy=CardRoot.maxBuy;
			this.lastStandTime=CardRoot.lastStandTime;
			this.idieTime=CardRoot.idieTime;
		}
	}
}
[System.Serializable]
public class CardUse
{
	public string CardName;
	public Sprite CardImage;
	public CardUse(string CardName,Sprite CardImage)
	{
		this.CardName=CardName;
		this.CardImage=CardImage;
	}
}
[System.Serializable]
public class HeroCardSlot
{
	public bool _Status;
	public string _HeroName;
	public HeroCardSlot (){}
}


public class PlayerData : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake by the one instance that stays; other scripts reach the shared state
	/// through it.
	/// </summary>
	public static PlayerData Data{get;set;}
	public CrossPromotionAPI _CrossPromotionAPI;
	public PlacementExample _PlacementExample;
	public UltimateMobileScripts _UltimateMobileScripts;
	public AchivementPage _AchivementPage;
	public SaveGame _SaveGame;
	public Material _BlackWhite;
	public GameObject _Achievement;
	public int _BuffDamagePercent;
	public int _BuffHealthPercent;
	public int _BuffArmorPercent;
	public int _BuffDefentPercent;
	public int _BuffMagicPercent;
	public Font CardFont;
	public TextAsset GameAssetUnit;
	public TextAsset GameAssetSkill;
	public GameObject[] _ShopSkillCard;
	public GameObject[] _ShopUnitCard;
	/// <summary>
	/// Achievements that have been unlocked and queued. While this list is non-empty, ApLoadLevel
	/// keeps the ad banner hidden.
	/// </summary>
	public List<string> _AchievementIdWait= new List<string>();
	public List<string> _AchievementReceived= new List<string>();
	public int mana =0;
	public bool zooming{get;set;}
	public int bgId{set;get;}
	public GameObject CardInfo{set;get;}
	public bool selectCardName{get;set;}
	public int currentProfileIndex=0;
	public int levelDifficult=0;
	public int introUnlock=0;
	
	/// <summary>
	/// CashGold.Cash spends _GoldBuy and converts it into gold at that panel's rate.
	/// </summary>
	public int gold	=2000;
	public int _GoldBuy=2000;
	public int Click=10;
	public bool Liked{get;set;}
	public bool Liked_Twi{set;get;}
	public bool Liked_Tum{set;get;}
	public float skipTime=0;
	public string previousMenu;
	public Shop _ShopUnit;
	public Shop _ShopSkill;
	public List<Unit> AllUnits= new List<Unit>();
	public List<string> skillCardUnlocked= new List<string>();
	public List<string> unitCardUnlocked= new List<string>();
	public List<string> _AllSkill= new List<string>();
	public List<CardInventory> _UnitCardData= new List<CardInventory>();
	public List<CardInventory> _UnitCardDataUp= new List<CardInventory>();
	public List<CardInventory> _SkillCardData= new List<CardInventory>();
	public List<CardInventory> _SkillCardDataUp= new List<CardInventory>();

	public List<MyCard> mySkillCard= new List<MyCard>();
	public List<CardUse> cardSkillUse= new List<CardUse>();
	public List<CardUse> cardSkillUseTemp= new List<CardUse>();
	public List<MyCard> myUnitCard= new List<MyCard>();
	public List<HeroModel> _myHeroCard= new List<HeroModel>();
	public List<CardUse> cardUnitUse= new List<CardUse>();
	public List<CardUse> cardUnitUseTemp= new List<CardUse>();
    public List<LevelStar> myLevelStar= new List<LevelStar>();
    public string menuLoad="mainMenu";
	public int levelToPlay;
	public List<string> _enemyKnow=new List<string>();
	public bool Ad;
	public int SurvivalScore;
	public int ArenaScore;
	public InitializeIngame InitializeIngame{get;set;}
	public EnemyInstantiate EnemyInstantiate{get;set;}
	public bool HaveIntro{get;set;}
	public int ShowUnlockVeryHard{get;set;}

	public string[] profiles= new string[3];
	public bool enableSound=true;
	public bool enableMusic=true;

	/// <summary>
	/// Exactly one object tagged Data makes this instance Data and loads the card database and
	/// achievement list. Any other count hands this copy's cross-promotion, placement and
	/// achievement page references to the current Data and destroys this copy.
	/// </summary>
	void Awake()
	{
		GameObject[] objs =GameObject.FindGameObjectsWithTag("Data");
		if(objs.Length!=1)
		{
			Data._CrossPromotionAPI=_CrossPromotionAPI;
			Data._PlacementExample=_PlacementExample;
			Data._AchivementPage=_AchivementPage;
			Destroy(gameObject);
		}else
		{
			Data=this;
			LoadDatabase();
			LoadAchivement();
		}
	}

	/// <summary>
	/// Resources.Load returns null if no asset exists at Other/CardInfo.
	/// </summary>
	void Start()
	{
		CardInfo=Resources.Load("Other/CardInfo")as GameObject;
	}
	/// <summary>
	/// Builds one AchievementStatus per achievement page entry, in page order, each created with
	/// false and the entry's _Name.
	/// </summary>
	void LoadAchivement()
	{
		Achievement.Achievements=new AchievementStatus[_AchivementPage._AchivementData.Length];
		for(int i=0;i<_AchivementPage._AchivementData.Length;i++)
		{
			Achievement.Achievements[i]=new AchievementStatus(false,_AchivementPage._AchivementData[i]._Name);
		}
	}

	/// <summary>
	/// Both XML assets must be assigned; if either is missing, nothing is parsed and the card lists
	/// keep whatever they held.
	/// </summary>
	void LoadDatabase()
	{
		if (GameAssetUnit && GameAssetSkill) {
			LoadUnitCard();
			LoadSkillCard();
		}
	}
	/// <summary>
	/// Reads only the first AllCards block (data[0]). For each unit in AllUnits it adds a base
	/// entry and an upgrade entry, so both lists follow AllUnits order. A unit missing from the XML
	/// leaves value null, and the following Parse throws ArgumentNullException.
	/// </summary>
	void LoadUnitCard()
	{
		LoadXmlData xml=new LoadXmlData();
		xml.Asset=GameAssetUnit;
		xml.GetUnit();
		List<Dictionary<string,string>> data=xml.ListLevel;
		_UnitCardData.Clear();
		_UnitCardDataUp.Clear();
		foreach(Unit ut in AllUnits)
		{
			CardInventory cu=new CardInventory();
			string value=string.Empty;
			cu.level=1;
			cu.skillCard=false;
			data[0].TryGetValue(ut.UnitName+":name",out cu.cardName);
			data[0].TryGetValue(ut.UnitName+":coolDown",out value);
			// float.Parse uses the device's current culture to read the decimal separator in the
			// XML values.
			cu.coolDown=float.Parse(value);
			data[0].TryGetValue(ut.UnitName+":damage",out value);
			cu.power=float.Parse(value);
			data[0].TryGetValue(ut.UnitName+":costingame",out value);
			cu.costIngame=int.Parse(value);
			data[0].TryGetValue(ut.UnitName+":hp",out value);
			cu.maxHP=int.Parse(value);
			data[0].TryGetValue(ut.UnitName+":defense",out value);
			cu.defense=float.Parse(value);
			data[0].TryGetValue(ut.UnitName+":armor",out value);
			cu.armor=float.Parse(value);
			data[0].TryGetValue(ut.UnitName+":magicres",out value);
			cu.magicRes=float.Parse(value);
			data[0].TryGetValue(ut.UnitName+":range",out value);
			cu.range=float.Parse(value);
			data[0].TryGetValue(ut.UnitName+":speedMove",out value);
			cu.durationSpeed=float.Parse(value);
			data[0].TryGetValue(ut.UnitName+":maxBuy",out value);
			cu.maxBuy=int.Parse(value);
			data[0].TryGetValue(ut.UnitName+":idieTime",out value);
			cu.idieTime=float.Parse(value);
			data[0].TryGetValue(ut.UnitName+":costInShop",out value);
			cu.cost=int.Parse(value);
			_UnitCardData.Add(cu);
			
			// The upgrade entry holds per-level increments and the upgrade price; coolDown, range,
			// costIngame, maxBuy and idieTime stay 0.
			CardInventory cuu=new CardInventory();
			data[0].TryGetValue(ut.UnitName+":name",out cuu.cardName);
			cuu.level=1;
			cuu.skillCard=false;
			data[0].TryGetValue(ut.UnitName+":damageUpgra",out value);
			cuu.power=float.Parse(value);
			data[0].TryGetValue(ut.UnitName+":hpUpgra",out value);
			cuu.maxHP=int.Parse(value);
			data[0].TryGetValue(ut.UnitName+":defenseUpgra",out value);
			cuu.defense=float.Parse(value);
			data[0].TryGetValue(ut.UnitName+":armorUpgra",out value);
			cuu.armor=float.Parse(value);
			data[0].TryGetValue(ut.UnitName+":magicresUpgra",out value);
			cuu.magicRes=float.Parse(value);
			data[0].TryGetValue(ut.UnitName+":speedMoveUpgra",out value);
			cuu.durationSpeed=float.Parse(value);
			data[0].TryGetValue(ut.UnitName+":costUpgra",out value);
			cuu.cost=int.Parse(value);
			_UnitCardDataUp.Add(cuu);
		}
	}
	
	/// <summary>
	/// Follows the same scheme as LoadUnitCard, keyed by the names in _AllSkill, with magicUse
	/// stored as costIngame.
	/// </summary>
	void LoadSkillCard()
	{
		LoadXmlData xml=new LoadXmlData();
		xml.Asset=GameAssetSkill;
		xml.GetSkill();
		List<Dictionary<string,string>> data=xml.ListLevel;
		_SkillCardData.Clear();
		_SkillCardDataUp.Clear();
		foreach(string ut in _AllSkill)
		{
			CardInventory cu=new CardInventory();
			string value=string.Empty;
			cu.level=1;
			cu.skillCard=true;
			data[0].TryGetValue(ut+":name",out cu.cardName);
			
			data[0].TryGetValue(ut+":range",out value);
			cu.range=float.Parse(value);
			data[0].TryGetValue(ut+":power",out value);
			cu.power=float.Parse(value);
			data[0].TryGetValue(ut+":cooldown",out value);
			cu.coolDown=float.Parse(value);
			data[0].TryGetValue(ut+":magicUse",out value);
			cu.costIngame=int.Parse(value);
			data[0].TryGetValue(ut+":duration",out value);
			cu.durationSpeed=float.Parse(value);
			data[0].TryGetValue(ut+":costInShop",out value);
			cu.cost=int.Parse(value);
			_SkillCardData.Add(cu);
			
			CardInventory cuu=new CardInventory();
			cuu.level=1;
			cuu.skillCard=true;
			data[0].TryGetValue(ut+":name",out cuu.cardName);
			data[0].TryGetValue(ut+":powerUpgra",out value);
			cuu.power=float.Parse(value);
			data[0].TryGetValue(ut+":rangeUpgra",out value);
			cuu.range=float.Parse(value);
			data[0].TryGetValue(ut+":durationUpgra",out value);
			cuu.durationSpeed=float.Parse(value);
			data[0].TryGetValue(ut+":costUpgra",out value);
			cuu.cost=int.Parse(value);
			_SkillCardDataUp.Add(cuu);
		}
	}
	
	/// <summary>
	/// While selectCardName is set, each frame starts another AllowSelectCard, and the earliest one
	/// clears the flag about 0.05 s later. WaitForSeconds uses scaled time, so the flag stays set
	/// while Time.timeScale is 0.
	/// </summary>
	void Update()
	{
		if(selectCardName)
		{
			StartCoroutine(AllowSelectCard());
		}
	}
	IEnumerator AllowSelectCard()
	{
		yield return new WaitForSeconds(0.05f);
		selectCardName=false;
	}
	/// <summary>
	/// Does nothing unless Achievement.Tutorial is true. Only the first status whose _Content
	/// equals content is checked, and only while it is still false. That status is marked true,
	/// shown as a popup with a sound if runTime is set, queued in _AchievementIdWait and saved, so
	/// repeat calls have no effect.
	/// </summary>
	public void ShowAchivementRunTimes(string content,bool runTime)
	{
		if(Achievement.Tutorial)
		{
			foreach(AchievementStatus Status in Achievement.Achievements)
			{
				if(Status._Content==content)
				{
					if(!Status._Status)
					{
						Status._Status=true;
						if(runTime)
						{
							// The popup is taken from the object pool, parented to Canvas and
							// centered, and its first child's Text shows the content. The sound
							// needs a SoundControl on the main camera and an InitializeIngame in
							// the scene.
							RectTransform popup=ObjectPoolManager.CreatePooled(_Achievement,new Vector2(Screen.width/2f,Screen.height/2f),Quaternion.identity).GetComponent<RectTransform>();
							popup.SetParent(GameObject.Find("Canvas").transform);
							popup.anchoredPosition=Vector2.zero;
							popup.GetChild(0).GetComponent<Text>().text=content;
							Camera.main.GetComponent<SoundControl>().PlayOneSound(FindObjectOfType<InitializeIngame>()._AchivementPing);
						}
						_AchievementIdWait.Add(Status._Content);
						SaveGame.Save();
					}
					break;
				}
			}
		}
	}
}
