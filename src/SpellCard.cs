//////////////////////////////////////////////////////////////
/// </summary>
/// Spell card called at in-game
/// </summary>
//////////////////////////////////////////////////////////////

using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

[System.Serializable]
public class SpellCard : Card
{
	/// <summary>
	/// Supplies costIngame and coolDown; Update reads it every frame, so it must be assigned before
	/// the first Update.
	/// </summary>
	[HideInInspector] public CardInventory cardProperties; //card properties in script execute in game

	/// <summary>
	/// CashSpell applies the PlayerSide or IngameSide placement test; Everywhere skips both, so any
	/// pointer position is accepted.
	/// </summary>
	public enum Type {Everywhere
						, PlayerSide
						, IngameSide
					} 

	public Type CashPos;

	public Vector2 skyPos;
	/// <summary>
	/// When false, the spell drops from skyPos.y above the pointer's x; when true, it lands at the
	/// pointer, with y below 1.45 raised to 2.5.
	/// </summary>
	public bool atMousePos;
	protected bool paused;

	public Sprite _CancelSkill;
	
	[HideInInspector] public bool inUse;
	
		
	// List card copy to track
	[HideInInspector] public List<SpellCard> AllSpellCard = new List<SpellCard>();

	private GameObject _effectItemZone;
	private Vector2 fallPos;
	
	//Limit this card
	private bool relax;
	/// <summary>
	/// While true, ChoseCardSpell leaves the card unselected.
	/// </summary>
	public bool HadLimit {get;set;}

	public bool _Cash {get; set;}
	public TaskBar _TaskBar {get;set;}
	public bool notice {get;set;}
	/// <summary>
	/// Set on every sibling card while one card is selected; ChooseCard ignores clicks while it is
	/// true.
	/// </summary>
	public bool _LickingAnother {get;set; }
	public bool Lock {get;set ;}
	private CoolDownLayer _coolDownLayer;
	
	private PlayerIngame curMana;
	
	private Image _reload;
	private Image _mana;
	private Image _cancel;
	private Animator _ButtonAnimator;
	private GameObject _skillControl;
	
	private float _timeFirstClick;
	

	/// <summary>
	/// The shared button overlay is reused: Reload flashes when ready, Max shows missing mana, and
	/// the Money child becomes the cancel button. The zone prefab path is "Skill/" + cardName +
	/// "Zone".
	/// </summary>
	protected override void Start ()
	{
		isMagic = true;
		base.Start();
		_effectItemZone = Resources.Load("Skill/" + cardName + "Zone") as GameObject;
		curMana = Camera.main.GetComponent<PlayerIngame>();
		_coolDownLayer = _EventControl.GetComponentInChildren<CoolDownLayer>();
		_coolDownLayer._isSkillCard = true;
		_coolDownLayer._SpellCard = this;
		_coolDownLayer.enabled = false;
		_reload = _EventControl.transform.FindChild("Reload").GetComponent<Image>();
		_reload.enabled = false;
		_mana = _EventControl.transform.FindChild("Max").GetComponent<Image>();
		_mana.enabled = false;
		_cancel = _EventControl.transform.FindChild("Money").GetComponent<Image>();
		_cancel.sprite = _CancelSkill;
		_cancel.enabled = false;
		
		// _skillControl is only assigned here, and the sibling scans in ChoseCardSpell,
		// CancelSkill, ReloadingOtherTower and CreateSpellZone read it.
		if(IsCard)
		{
			_skillControl = transform.parent.gameObject;
			SetCardEvent();
		}
	
	}
	
	
	private void SetCardEvent()
	{
		_ButtonAnimator = _Event.GetComponent<Animator>();
		_ButtonAnimator.enabled = true;
		_Event.onClick.AddListener(delegate{ChooseCard();});
		_cancel.gameObject.AddComponent<Button>().onClick.AddListener(
			delegate{CancelSkill();});
	}
	
	/// <summary>
	/// When idle, starts a full cooldown and passes the shortened time, e.g. coolDown 10 and value
	/// 4 give CoolDownRedu(6), while value 12 clamps to 0. While cooling, it passes -value instead.
	/// </summary>
	public void AddCoolDown(float value)
	{
		if(!_coolDownLayer.enabled)
		{
			Realoading();
			float valueLocal = cardProperties.coolDown - value;
			valueLocal = Mathf.Clamp(valueLocal, 0, cardProperties.coolDown);
			allowUse = false;
			_coolDownLayer.CoolDownRedu(valueLocal);
			
		}else
			_coolDownLayer.CoolDownRedu(-value);
	}
	
	protected override void Update()
	{
		base.Update();
		// Shows Max whenever current mana is below the card's cost.
		if(curMana.currentMana < cardProperties.costIngame)
		{
			_mana.enabled = true;
		}
		else
		{
			_mana.enabled = false;
		}
	}
	
	/// <summary>
	/// Ignores input while paused, locked, or another card is selected. It then debounces for 0.15
	/// s and selects only if no card is selected, the card is ready and mana covers the cost.
	/// </summary>
	private void ChooseCard()
	{
		if(paused || Lock)
			return;
		if(!_LickingAnother)
		{
			if(relax) {return;}
			StartCoroutine(Relax());
			if(!PlayerData.Data.selectCardName && allowUse)
			{
				if(player.currentMana >= cardProperties.costIngame)
				{
					PlayerData.Data.selectCardName = true;
					ChoseCardSpell();
				}
			}
		}
	}
	
	
	/// <summary>
	/// Skips the pause, lock, readiness and mana checks that ChooseCard applies.
	/// </summary>
	public void ChooseTutorial()
	{
		StartCoroutine(Relax());
		PlayerData.Data.selectCardName = true;
		ChoseCardSpell();
	}
	
	
	private void OnWebPC()
	{
		Event e = Event.current;
		if(e.type == EventType.MouseDown)
		{
			if(relax) {return;}
			StartCoroutine(Relax());
			
			if(r.Contains (e.mousePosition))
			{
				if(!PlayerData.Data.selectCardName && allowUse)
				{
					if(player.currentMana >= cardProperties.costIngame)
					{
						PlayerData.Data.selectCardName = true;
						ChoseCardSpell();
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Each other PlayerSide card gets half of this card's cooldown added, e.g. coolDown 8 adds 4.
	/// </summary>
	private void ReloadingOtherTower()
	{
		SpellCard[] list = _skillControl.GetComponentsInChildren<SpellCard>();
		for(int i = 0; i < list.Length; i++)
			if(list[i].CashPos == Type.PlayerSide && 
				list[i] != this)
				list[i].AddCoolDown(cardProperties.coolDown / 2);
	}
	
	
	
	void OnAndroid()
	{
		Vector2 mouseTouch = Vector2.zero;
		if(Input.touchCount>0)
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				if(relax) {return;}
				StartCoroutine(Relax());
				mouseTouch = Input.GetTouch(0).position;
					
				// Check match mousme position with button location
				if(mouseTouch.x > r.xMin && mouseTouch.x < r.xMax && 
					(Screen.height - mouseTouch.y) > r.yMin && (Screen.height - mouseTouch.y) < r.yMax)
					// Check if customer buying or not
					if(!PlayerData.Data.selectCardName && !inUse &&allowUse)
					{
						if(player.currentMana >= cardProperties.costIngame)
						{
							if(!inUse)
							{
								PlayerData.Data.selectCardName = true;
								ChoseCardSpell();
							}
						}
					}
			}
	}
		
	/// <summary>
	/// Does nothing unless ChoseCardSpell left the card in use. The first touch on mobile or the
	/// mouse elsewhere is turned into a world position. If placement fails, the card stays selected
	/// and no mana is spent.
	/// </summary>
	public void CashSpell()
	{
		
		if(inUse)
		{
			if(Application.isMobilePlatform)
			{
				Vector2 mouseTouch = Input.GetTouch(0).position;
				Vector2 pos = Camera.main.ScreenToWorldPoint(mouseTouch);
				
				bool cashNext = true;
				
				if(CashPos == Type.PlayerSide)
				{
					if(!CastSpellPlayerSide(pos.x))
					{
						cashNext = false;
					}
				}else
					if(CashPos == Type.IngameSide)
					{
						if(!CastSpellInGame(pos.x))
						{
							cashNext = false;
						}
					}
				
				
				if(cashNext)
				{
					inUse = false;
					allowUse = false;
					if(!atMousePos)
						fallPos = new Vector2(pos.x, skyPos.y);
					else
					{
						// E.g. a tap at y 1.0 lands at y 2.5, while a tap at y 3.0 stays at 3.0.
						if(pos.y < 1.45f)
						{
							pos.y = 2.5f;
						}
						fallPos = pos;
					}
					
					// Mana is taken only after placement succeeds; then sibling cooldowns, the
					// zone spawn and this card's cooldown follow.
					player.currentMana -= cardProperties.costIngame;
					if(CashPos == Type.PlayerSide)
						ReloadingOtherTower();
					
					CreateSpellZone();
				
					// Reload
					Realoading();
					
				}
			}else
			{
				Vector2 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				
				bool cashNext = true;
				
				if(CashPos == Type.PlayerSide)
				{
					if(!CastSpellPlayerSide(pos.x))
					{
						cashNext = false;
					}
				}else if(CashPos == Type.IngameSide)
				{
					if(!CastSpellInGame(pos.x))
					{
						cashNext = false;
					}
				}
				
				
				if(cashNext)
				{
					inUse = false;
					allowUse = false;
					
					if(!atMousePos)
						fallPos = new Vector2(pos.x, skyPos.y);
					else
					{
						if(pos.y < 1.45f)
						{
							pos.y = 2.5f;
						}
						fallPos = pos;
					}
					player.currentMana -= cardProperties.costIngame;
					if(CashPos == Type.PlayerSide)
						ReloadingOtherTower();
					
					CreateSpellZone();
				
					// Reload
					Realoading();
		
				}
					
					
			}
		}
		
		
	}
	
	
	public void LimitSkill(bool isLimit)
	{
		if(isLimit)
		{
			HadLimit = true;
		}
		else
		{
			HadLimit = false;
		}
	}
	
	/// <summary>
	/// Allows casting only to the left of the object named "baseE".
	/// </summary>
	private bool CastSpellInGame(float posX)
	{
		Vector2 baseEnemy = GameObject.Find("baseE").transform.position;
		
		if(posX < baseEnemy.x) return true;
		
		return false;
	}
	
	/// <summary>
	/// Casts rightward and leftward rays at y 1.3. The right ray on layers 12 and 8 must hit a
	/// "Player" tag first. The left ray on layers 12 and 9 must hit nothing or an "Enemy" tag.
	/// </summary>
	private bool CastSpellPlayerSide(float posX)
	{
		RaycastHit2D rightHit = Physics2D.Raycast(new Vector2(posX, 1.3f), Vector2.right, Mathf.Infinity
														, (1 << 12) | (1 << 8));
		
		RaycastHit2D leftHit = Physics2D.Raycast(new Vector2(posX, 1.3f), -Vector2.right, Mathf.Infinity 
														, (1 << 12) | (1 << 9));
		
		if(rightHit && rightHit.transform.tag == "Player")
		{
			if(!leftHit)
				return true;
			else
				if(leftHit.transform.tag == "Enemy")
					return true;
		}
		
				
		return false;
	}
	
	
	
	/// <summary>
	/// Presses and disables the button, marks it in use, locks every sibling card, then starts the
	/// cancel-button wait timed from this click.
	/// </summary>
	void ChoseCardSpell()
	{
		if(!HadLimit)
		{
			_ButtonAnimator.SetBool("press", true);
			_Event.interactable = false;
			
			inUse = true;
			SpellCard[] list = _skillControl.GetComponentsInChildren<SpellCard>();
			foreach(SpellCard card in list)
				if(card != this)
					card._LickingAnother = true;
			
			_timeFirstClick = Time.time;
			StartCoroutine("ShowCancelBT");
			
		}
	}
	/// <summary>
	/// Enables the cancel image after the wait loop, which measures time from _timeFirstClick.
	/// </summary>
	private IEnumerator ShowCancelBT()
	{
		while(Time.time - _timeFirstClick > 0.333f)
			if(inUse)
				yield return null;
		_cancel.enabled = true;
	}
	/// <summary>
	/// Reverses ChoseCardSpell and makes the card ready again without spending mana or starting a
	/// cooldown.
	/// </summary>
	public void CancelSkill()
	{
		SpellCard[] list = _skillControl.GetComponentsInChildren<SpellCard>();
		foreach(SpellCard card in list)
			if(card != this)
				card._LickingAnother = false;
		_cancel.enabled = false;
		_ButtonAnimator.SetBool("press", false);
		_Event.interactable = true;
		inUse = false;
		allowUse = true;
	}
	
	
	/// <summary>
	/// The cooldown always restarts at the full cardProperties.coolDown.
	/// </summary>
	private void Realoading()
	{
		_coolDownLayer._CoolDownTime = cardProperties.coolDown;
		_coolDownLayer.enabled = true;
	}
	
	/// <summary>
	/// Set the next cooldownusing time set by anim  
	/// </summary>
	
	public void EndCoodDown()
	{
		// The ready flash plays only when mana is strictly above the cost; readiness itself is
		// restored either way.
		if(curMana.currentMana > cardProperties.costIngame)
		{
			StartCoroutine("Flashing");
		}
		currentImage = originImage;
		allowUse = true;
		_ButtonAnimator.SetBool("press", false);
		_Event.interactable = true;
	}
	
	/// <summary>
	/// Alpha rises 0 to 1 and falls back at 2.5 per second, about 0.4 s each way.
	/// </summary>
	IEnumerator Flashing()
	{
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
		// paused blocks ChooseCard until OnResumeGame.
		paused = true;
		_showText = false;
	}
	private void OnResumeGame()
	{
		paused = false;
		_showText = true;
	}
	/// <summary>
	/// Debounce: relax stays true for 0.15 s, during which the click handlers return early.
	/// </summary>
	IEnumerator Relax()
	{
		relax = true;
		yield return new WaitForSeconds(0.15f);
		relax = false;
	}
	
	private void CreateSpellZone()
	{
		
		// The spell counter advances only while Achievement.Tutorial is true; milestones fire at
		// exactly 1, 10, 100 and 1000 uses.
		if(Achievement.Tutorial)
		{
			Achievement.UseSpell++;
			if(Achievement.UseSpell == 1)
			{
				PlayerData.Data.ShowAchivementRunTimes("FIRST SPELL", true);
			}else
			if(Achievement.UseSpell == 10)
			{
				PlayerData.Data.ShowAchivementRunTimes("USE SPELL 10 TIMES", true);
			}else
			if(Achievement.UseSpell == 100)
			{
				PlayerData.Data.ShowAchivementRunTimes("USE SPELL 100 TIMES", true);
			}else
			if(Achievement.UseSpell == 1000)
			{
				PlayerData.Data.ShowAchivementRunTimes("USE SPELL 1000 TIMES", true);
			}
		}
		
		
		
		_cancel.enabled = false;
		SpellCard[] list = _skillControl.GetComponentsInChildren<SpellCard>();
			foreach(SpellCard card in list)
			if(card != this)
				card._LickingAnother = false;
		
		// Releases the sibling lock, marks the card as cast and spawns the zone prefab at the
		// fallPos chosen in CashSpell.
		_Cash = true;
		Instantiate(_effectItemZone, fallPos, Quaternion.identity);		
	}
}
