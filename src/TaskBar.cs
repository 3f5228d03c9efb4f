/*
 * Builds the in-battle card bar. Awake places the bar for the screen aspect, collects the owned
 * cards that match PlayerData's current skill and unit selections, and finds the two unit columns.
 * Start spawns skill card prefabs from Resources under a new "SkillControl" object, splits the
 * units into the first five and the rest, and spawns them into the two columns. It starts the
 * combat tutorial when Achievement.Tutorial is false. Each spawned card gets its position ratio,
 * draw depth and stats from a CardInventory built from its name and level.
 */
using UnityEngine;
using System.Collections.Generic;

public class TaskBar: MonoBehaviour {
	
	public float disBetweenCard = 0.15f;
	public float cardSizeX = 50,cardSizeY = 50;
	public float posX = 0.1f, posY = 1.0f;
	private Transform firstColumn;
	private Transform secondColumn;
	private PlayerData data;
	public List<UnitCard> allUnitCard = new List<UnitCard>();
	public List<SpellCard> allSpellCard = new List<SpellCard>();
	
	[HideInInspector]
	public List<Texture2D> _flastUnit = new List<Texture2D>();
	[HideInInspector]
	public List<Texture2D> _flastSkill = new List<Texture2D>();
	public List<Sprite> _FlastUnit = new List<Sprite>();
	public List<Sprite> _FlastSkill = new List<Sprite>();
	
	private List<MyCard> skillCards = new List<MyCard>();
	private List<MyCard> unitCards = new List<MyCard>();
	private List<MyCard> first = new List<MyCard>();
	private List<MyCard> second = new List<MyCard>();
	private int Depth = 1;
	
	public TutorialCombat _Tutorial;
	void Awake()
	{
		SetRatioScreen();
		LoadData();
		
		firstColumn = GameObject.Find("firstColumn").transform;
		secondColumn = GameObject.Find("secondColumn").transform;
	}
	void Start()
	{
		AwakeFlash();
		
		float someX = posX;
		float someY = posY;
		Depth = 1;
		
		var _skillControl = new GameObject("SkillControl");
		foreach(var somecard in skillCards)
		{    
			var cardName = somecard.cardName;
			
			
			var cardGO = Resources.Load("SkillCards/" + cardName) as GameObject;
			var instance = (GameObject)Instantiate(cardGO, this.transform.position, this.transform.rotation);
			instance.name = somecard.cardName;
			instance.transform.parent = _skillControl.transform;
			
			var cardScrip = instance.GetComponent<SpellCard>();
			allSpellCard.Add(instance.GetComponent<SpellCard>());
			cardScrip._TaskBar = this;
			// Skill cards step right from posX by disBetweenCard with rising depth: posX 0.1 and
			// spacing 0.1 give 0.1, 0.2, 0.3.
			cardScrip.ratioX = someX;
			cardScrip.ratioY = someY;
			cardScrip.depth = Depth;
			
			Depth ++;
			someX += disBetweenCard;
			
			// The third argument is true for skill cards here and false for unit cards in
			// DisplayUnitCard.
			var info = new CardInventory(somecard.cardName, somecard.level, true);
			
			cardScrip.cardProperties.cardName = cardName;
			cardScrip.cardProperties.coolDown = info.coolDown;
			cardScrip.cardProperties.range = info.range;
			cardScrip.cardProperties.durationSpeed = info.durationSpeed;
			cardScrip.cardProperties.costIngame = info.costIngame;
			cardScrip.cardProperties.skillCard = info.skillCard;
			cardScrip.cardProperties.power = info.power;
		}
		
		var index = 0;
		foreach(var somecard in unitCards)
		{
			// Seven selected units give five in the first column and two in the second.
			if(index < 5)
			{
				first.Add(somecard);
			}
			else
			{
				second.Add(somecard);
			}
			index ++;
		}
		
		DisplayUnitCard(first, firstColumn);
		DisplayUnitCard(second, secondColumn);
		
		if (!Achievement.Tutorial)
		{
			_Tutorial.StartTut();
			foreach (UnitCard un in allUnitCard)
			{
				un._FirstBin = true;
			}
			foreach (SpellCard sp in allSpellCard)
			{
				sp._FirstBin = true;
			}
		}
	}
	void AwakeFlash()
	{
		
		foreach (Sprite sprite in _FlastUnit)
		{
			_flastUnit.Add(SpriteConver.SpriteToTex2d(sprite));
		}
		foreach (Sprite sprite in _FlastSkill)
		{
			_flastSkill.Add(SpriteConver.SpriteToTex2d(sprite));
		}
		
	}
	void LoadData()
	{
		data = GameObject.Find("PlayerCustom").GetComponent<PlayerData>();
		
		//load available skill;
		foreach(var use in data.cardSkillUse)
		{
			foreach(var mySkill in data.mySkillCard)
			{
				if(use.CardName == mySkill.cardName)
				{
					skillCards.Add(mySkill);
				}
			}
		}
		
		//load available unit;
		foreach(var use in data.cardUnitUse)
		{
			foreach(var myUnit in data.myUnitCard)
			{
				if(use.CardName == myUnit.cardName)
				{
					unitCards.Add(myUnit);
				}
			}
		}
		// With five or fewer units the second column stays empty, so the row-change button is
		// hidden.
		if (unitCards.Count <= 5)
		{
			_ChangeRowBT.SetActive(false);
		}
	}
	
	void DisplayUnitCard(List<MyCard> cards, Transform column)
	{
		// Unit cards start 0.6 left of posX, and Depth restarts at 1 for each column.
		float someX = posX - 0.6f;
		Depth = 1;
		foreach(var somecard in cards)
		{    
			var cardName = somecard.cardName;
			
			var cardGO = Resources.Load("UnitCards/" + cardName) as GameObject;
			var instance = (GameObject)Instantiate(cardGO, this.transform.position, this.transform.rotation);
			var cardScrip = instance.GetComponent<UnitCard>();
			allUnitCard.Add(instance.GetComponent<UnitCard>());
			
			cardScrip.ratioX = someX;
			cardScrip.scaleX = cardSizeX;
			cardScrip.scaleY = cardSizeY;
			
			cardScrip.depth = Depth;
			Depth ++;
			someX += disBetweenCard;
			
			var info = new CardInventory(somecard.cardName, somecard.level, false);
			
			cardScrip.cardProperties.cardName = cardName;
			cardScrip.cardProperties.coolDown = info.coolDown;
			cardScrip.cardProperties.power = info.power;
			cardScrip.cardProperties.maxHP = info.maxHP;
			cardScrip.cardProperties.defense = info.defense;
			cardScrip.cardProperties.armor = info.armor;
			cardScrip.cardProperties.magicRes = info.magicRes;
			cardScrip.cardProperties.range = info.range;
			cardScrip.cardProperties.durationSpeed = info.durationSpeed;
			cardScrip.cardProperties.costIngame = info.costIngame;
			cardScrip.cardProperties.skillCard = info.skillCard;
			cardScrip.cardProperties.costIngame = info.costIngame;
			
			
			instance.transform.parent = column;
		}
	}
	void SetRatioScreen()
	{
		float aspect = Camera.main.aspect;
		// This local shadows the posY field, so only the transform's y moves; the field used for
		// card ratios keeps its value.
		float posY = this.transform.position.y;
		if(MathP.RoughlyEqual(aspect, 1.6f))
		{
			disBetweenCard = 0.1f;
		}
		if(MathP.RoughlyEqual(aspect, 1.6666666f))
		{
			disBetweenCard = 0.1f;
			posY = 2.16f;
		}
		if(MathP.RoughlyEqual(aspect, 1.7066667f))
		{
			disBetweenCard = 0.1f;
			posY = 2.16f;
		}
		if(MathP.RoughlyEqual(aspect, 1.6f))
		{
			disBetweenCard = 0.1f;
			posY = 2.2f;
		}
		if(MathP.RoughlyEqual(aspect, 1.5f))
		{
			disBetweenCard = 0.1f;
			posY = 2.3f;
		}
		if(MathP.RoughlyEqual(aspect, 1.77777778f))
		{
			disBetweenCard = 0.1f;
		}
		// This last check has an else, so it settles posY for every aspect: 2.4 at 4:3 and 2.2
		// otherwise. disBetweenCard ends at 0.1 in all cases.
		if(MathP.RoughlyEqual(aspect, 1.33333334f))
		{
			disBetweenCard = 0.1f;
			posY = 2.4f;
		}
		else
		{
			disBetweenCard = 0.1f;
			posY = 2.2f;
		}
		this.transform.position = new Vector3(this.transform.position.x, posY, this.transform.position.z);
	}
	/// <summary>
	/// Forwards CashSpell to every spawned skill card.
	/// </summary>
	public void CashSpell()
	{
		foreach(var spell in allSpellCard)
		{
			spell.CashSpell();
		}
	}
	public GameObject _ChangeRowBT;
	public CropHUB coolDown;
	public EnemyInstantiate _EnemyInstantiate;
}
