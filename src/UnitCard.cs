//////////////////////////////////////////////////////////////
///</summary>
///Unit card called at in-game
///</summary>
//////////////////////////////////////////////////////////////

using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class UnitCard : Card
{
	[HideInInspector] public CardInventory cardProperties; //card properties in script execute in game
	/// <summary>
	/// Holds the money balance that ChooseCard checks and BuyUnit reduces.
	/// </summary>
	[HideInInspector] public MoneyControl mo;

	protected bool paused;

	public string unitName;
	
	public bool _HeroCard;
	
	private bool _SurviveMode = false;
	
	/// <summary>
	/// Comes from the first inventory entry's maxBuy. It stays 0 if no entry matches, so ChooseCard
	/// then always refuses (0 &gt;= 0).
	/// </summary>
	public  int maxUnitBuy {get; set;}
	
	/// <summary>
	/// Counts living units from this card; BuyUnitNow raises it and UnitDie lowers it.
	/// </summary>
	private int curUnitBuy;
	
	private Transform spawnPoint;
	private GameObject unit; //the unit we gonna call at this card

		
	//Unit property
	private PlayerIngame playerInGame;
	private CardInventory _UnitInfo;
	private int _UnitLevel;
	
	private CoolDownLayer _coolDownLayer;
	private Animator _ButtonAnimator;
	
	private Sprite _UnitSprite;
	
	private bool visible = true;
	
	private Image _reload;
	private Image _max;
	private Image _money;
	
	private GameObject _EffectBoss;
	
	/// <summary>
	/// A unitName starting with "No" loads the prefab without that prefix, e.g. "NoArcher" loads
	/// "Units/Archer". Names shorter than two characters make Substring throw.
	/// </summary>
	protected override void Start ()
	{
		mo = GameObject.Find("MoneyInGame").GetComponent<MoneyControl>();
		if(unitName.Substring(0,2) != "No")
			unit = Resources.Load("Units/"+ unitName) as GameObject;
		else
			unit = Resources.Load("Units/" + unitName.Substring(2)) as GameObject;
		spawnPoint = GameObject.Find("spawnPoint").transform;
		
		//Survive mode
		if(PlayerData.Data.levelToPlay == 999 || PlayerData.Data.levelToPlay == 997)
		{
			// Each spawned unit's AIMove receives this flag.
			_SurviveMode = true;
		}
		
		base.Start();
		
		playerInGame = Camera.main.GetComponent<PlayerIngame>();
		_coolDownLayer = _EventControl.GetComponentInChildren<CoolDownLayer>();
		_coolDownLayer.enabled = false;
		_reload = _EventControl.transform.FindChild("Reload").GetComponent<Image>();
		_reload.sprite = null;
		_max = _EventControl.transform.FindChild("Max").GetComponent<Image>();
		_max.enabled = false;
		_money = _EventControl.transform.FindChild("Money").GetComponent<Image>();
		if(_HeroCard)
		{
			_EffectBoss = _EventControl.transform.FindChild("Boss").gameObject;
		}
		
		_money.enabled = false;
		_reload.enabled = false;
		curUnitBuy = 0;
		// A card that starts unusable skips the stats lookup and gets no click handler.
		if(!allowUse) return;
		
		if(_HeroCard)
			_UnitSprite = Sprite.Create(originImage, new Rect(0,0, originImage.width, originImage.height), Vector2.zero);
			
		_UnitLevel = 0;
		//Get info unit in Inventory
		foreach(CardInventory card in PlayerData.Data._UnitCardData)
		{
			// Only the first matching entry is used. The level comes from myUnitCard, and a hero
			// with the same name overrides the stats built from that level.
			if(card.cardName == cardName)
			{
				maxUnitBuy = card.maxBuy;
				foreach(MyCard myCard in PlayerData.Data.myUnitCard)
				{
					if(myCard.cardName == cardName) 
					{
						_UnitLevel = myCard.level;
						break;
					}
				}
				
				_UnitInfo = new CardInventory(unitName, _UnitLevel);
				
				
				foreach(HeroModel hero in PlayerData.Data._myHeroCard)
				{
					if(cardName == hero.name)
					{
						_UnitInfo.maxHP = hero.getProperty(ParameterType.Health);
						_UnitInfo.power = hero.getProperty(ParameterType.Power);
						_UnitInfo.armor = hero.getProperty(ParameterType.Armor);
						_UnitInfo.magicRes = hero.getProperty(ParameterType.MagicResistance);
						_UnitInfo.range = hero.getProperty(ParameterType.Range);
						_UnitInfo.durationSpeed = hero.getProperty(ParameterType.Speed);
						_UnitInfo.idieTime = hero.getProperty(ParameterType.Reload);
					}
				}
				
				break;
				
			}
		}	
		
		if(IsCard)
		{
			SetCardEvent();
			// Cards placed under "secondColumn" start hidden.
			if(transform.parent.name == "secondColumn")
			{
				Invisible();
			}else
			{
				Visible();
			}
		}
	}
	
	
	
	private void SetCardEvent()
	{
		_ButtonAnimator = _Event.GetComponent<Animator>();
		_ButtonAnimator.enabled = true;
		_Event.onClick.AddListener(delegate{ChooseCard();});
	}
	
	public void TutorialBuy()
	{
		ChooseCard();
	}
	
	/// <summary>
	/// Refuses when the cost exceeds money or the cap is reached. allowUse is tested before
	/// CheckHeroCard, so a cooling card never takes a hero slot.
	/// </summary>
	private void ChooseCard()
	{
		//Check if can using unit
		if(cardProperties.costIngame > mo.CurrentMoney || curUnitBuy >= maxUnitBuy)
			return;
		
		if(allowUse && CheckHeroCard())
		{	
			PlayerData.Data.selectCardName = true;
			StartCoroutine(BuyUnit());
		}
	}
	
	/// <summary>
	/// The Money image marks an unaffordable card. The hero effect shows only when the card is
	/// affordable, under its cap, ready, and a hero slot is free.
	/// </summary>
	public void DisplayMoney()
	{
		if(!paused && visible)
		if(cardProperties.costIngame > mo.CurrentMoney)
		{
			_money.enabled = true;
			if(_HeroCard) _EffectBoss.SetActive(false);
		}else
		{
			//Show hero effect
			if(_HeroCard)
				if(curUnitBuy < maxUnitBuy && allowUse && playerInGame._CurNumberHero < playerInGame._MaxHero)
					_EffectBoss.SetActive(true);
				else 
					_EffectBoss.SetActive(false);
			_money.enabled = false;

			
		}	
	}
	
	
	/// <summary>
	/// Money is deducted and the unit spawned at once, then after 0.4 s the cooldown overlay starts
	/// alongside the timer that re-enables the card.
	/// </summary>
	private IEnumerator BuyUnit()
	{
		
		
		// Moving the button to last sibling draws it above the other cards.
		_EventControl.transform.SetAsLastSibling();
		_ButtonAnimator.SetBool("press", true);
		_Event.interactable = false;
		allowUse = false;
		
		//Reduce money
		mo.CurrentMoney -= cardProperties.costIngame;
		mo.BuyUnitDiaplay();
		DisplayMoney();
		
		BuyUnitNow();
		yield return new WaitForSeconds(0.4f);
		
		ReStart();
		_coolDownLayer._CoolDownTime = cardProperties.coolDown;
		_coolDownLayer.enabled = true;
		StartCoroutine(Realoading());
		
	}
	
	/// <summary>
	/// Claims a hero slot as a side effect, so call it only when the purchase will go ahead.
	/// </summary>
	private bool CheckHeroCard()
	{
		if(_HeroCard)
		{
			if(playerInGame._CurNumberHero >= playerInGame._MaxHero)
			{
				playerInGame.FullHero();
				return false;
			}
			else
			{
				playerInGame._CurNumberHero++;
				playerInGame.ShowCurHero();
			}
		}
		return true;
	}
	
	
	
	/// <summary>
	/// Spawm creep
	/// </summary>
	public void BuyUnitNow()
	{
		// This spawn has no cost or cap check of its own. Stats are copied from _UnitInfo, with
		// defense, armor, magicRes and power passed through MathP.Rounding.
		GameObject setUnit = Instantiate(unit, spawnPoint.position, spawnPoint.rotation) as GameObject;
		
		// Get new properties 
		InforUnitBar inforUnit = setUnit.GetComponent<InforUnitBar>();
		inforUnit.maxHP = _UnitInfo.maxHP;
		inforUnit.defense = MathP.Rounding(_UnitInfo.defense);
		inforUnit.armor = MathP.Rounding(_UnitInfo.armor);
		inforUnit.magicRes = MathP.Rounding(_UnitInfo.magicRes);
		inforUnit.level = _UnitLevel;
		inforUnit.Properties = new Unit(PlayerData.Data, cardName);
		
		AIMove move = setUnit.GetComponent<AIMove>();
		move.OriginArange = _UnitInfo.range;
		move.speed = _UnitInfo.durationSpeed;
		move._SurviveMode = _SurviveMode;
		
		setUnit.transform.GetChild(0).GetComponent<SpriteMelee>().idieTime = _UnitInfo.idieTime;
			
		setUnit.GetComponent<UnitAttack>().damage = MathP.Rounding(_UnitInfo.power);
		++curUnitBuy;
		// Shows Max once the living count reaches the cap.
		if(curUnitBuy >= maxUnitBuy)
		{
			_max.enabled = true;
		}
		
		// Gives the spawned unit a reference back to this card.
		inforUnit.cardCreate = this;
		
		if(_HeroCard && setUnit.GetComponent<SpecicalSkill>())
		{
			SpecicalSkill skill = setUnit.GetComponent<SpecicalSkill>();
			skill._IsPlayer = true;
			skill.playerInfo = playerInGame;
			skill._SkillImage = _UnitSprite;
		}
		
	}
	
	private void ReStart()
	{
		// A ready flash left from the last reload stops before the new cooldown starts.
		StopCoroutine("Flashing");
		_reload.enabled = false;
	}
	
	/// <summary>
	/// Waits the full coolDown. On level 997 allowUse stays false, so the card cannot be bought
	/// again. The ready flash plays only if the card is affordable and under its cap.
	/// </summary>
	IEnumerator Realoading()
	{
		yield return new WaitForSeconds(cardProperties.coolDown);
		if(PlayerData.Data.levelToPlay != 997)
			allowUse = true;
		_ButtonAnimator.SetBool("press", false);
		_Event.interactable = true;
		
		
		if(cardProperties.costIngame <= mo.CurrentMoney && curUnitBuy < maxUnitBuy)
			StartCoroutine("Flashing");
	}
	
	IEnumerator Flashing()
	{
		// Fades Reload in and out at 2.5 alpha per second, about 0.8 s in all.
		_reload.enabled = true;
		float _alpha = 0;
		while(_alpha < 1)
		{
			_reload.color = new Color(1, 1, 1, _alpha);
			_alpha += 2.5f * Time.deltaTime;
			yield return null;
		}
		while(_alpha > 0)
		{
			_reload.color = new Color(1, 1, 1, _alpha);
			_alpha -= 2.5f * Time.deltaTime;
			yield return null;
		}
		_reload.color = new Color(1, 1, 1, 0);
		_reload.enabled = false;
		
	}
	
	private void OnPauseGame()
	{
		// While paused, DisplayMoney leaves the indicators unchanged.
		paused = true;
	}
	private void OnResumeGame()
	{
		paused = false;
	}
	
	private void Invisible()
	{
		_CardImage.enabled = false;
		_cardInfo.SetActive(false);
		visible = false;
		// ratioY 4 places the hidden card, while Visible uses 0.95; UpdateCardPosition applies
		// either value.
		ratioY = 4;		
		UpdateCardPosition();
	}
	private void Visible()
	{
		_CardImage.enabled = true;
		_cardInfo.SetActive(true);
		visible = true;
		ratioY = 0.95f;
		UpdateCardPosition();
	}
	
	/// <summary>
	/// When unit die, rest
	/// </summary>
	public void UnitDie()
	{
		// Frees one slot; on level 997 the Max image stays shown.
		--curUnitBuy;
		if(curUnitBuy < maxUnitBuy && PlayerData.Data.levelToPlay != 997)
		{
			_max.enabled = false;
		}
	}

}
