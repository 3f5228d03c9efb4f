/*
 * Drives a shop card's buy button. EnableBuy and DisableBuy set whether a click buys, and whether
 * the price comes from gold or from _GoldBuy. BuyNow looks up _CardNameToUp in PlayerData's skill
 * or unit catalogue, adds a new owned card with that name and level, reports an analytics event,
 * plays a sound and checks count-based achievements. If a GameObject named after the card exists,
 * its ShopCard price is charged, Achievement.GoldUsed and the leaderboard are updated, the card
 * display is refreshed, and the button locks with its effect shown. A disabled button set to show
 * more gold opens the cash panel instead.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Cloud.Analytics;
using System.Collections.Generic;

public class BuyButton: MonoBehaviour
{
	public SoundControl _SoundControl;
	public AudioClip _Sound;
    public Gold _Gold;
    public Sprite _NormalIcon, _GoldIcon;
	public Image _Image;
	public  GameObject _Effect;
	public Button _Button;
	/// <summary>
	/// Makes BuyNow use the skill catalogue instead of the unit catalogue.
	/// </summary>
	public bool _IsMagic{get; set;}
	/// <summary>
	/// Must name an entry in the chosen catalogue, because clone reads that entry's fields
	/// directly. It is also used to find the ShopCard GameObject by name.
	/// </summary>
	public string _CardNameToUp{get; set;}
	private bool _ShowMoreGold;
	private bool _IsDisable;
    /// <summary>
    /// Chosen in EnableBuy and kept until the next call; decides which currency BuyNow charges.
    /// </summary>
    private bool _goldBuy;
    void Start()
    {
        // Every button starts locked until EnableBuy is called.
        DisableBuy(false);
    }
	void OnDisable()
	{
		this._Effect.SetActive(false);
		
		DisableBuy(false);
	}
	
    /// <summary>
    /// Unlocks the button and picks the currency. goldBuy true shows _GoldIcon and later charges
    /// _GoldBuy; false shows _NormalIcon and charges gold.
    /// </summary>
    public void EnableBuy(bool goldBuy)
    {
        this._goldBuy = goldBuy;
        if(goldBuy)
        {
            _Image.sprite = _GoldIcon;
        }
        else
        {
            _Image.sprite = _NormalIcon;
        }
        this._IsDisable = false;
        
        this._Effect.SetActive(false);

        this._Button.interactable = true;
    }
	
	/// <summary>
	/// Marks the button as not buying. With moreGold false it also becomes non-interactable. With
	/// moreGold true it stays clickable, so BuyNow can open the cash and diamond panel.
	/// </summary>
	public void DisableBuy(bool moreGold)
	{
		this._IsDisable = true;
		
		if(!moreGold)
		{
			
			this._ShowMoreGold = false;
			
			this._Button.interactable = false; 
		}
		else
		{
			
			this._ShowMoreGold = true;
		}
		
	}
	
	public void BuyNow()
	{
		if(!this._IsDisable)
		{
			if(this._IsMagic)
			{
				CardInventory _inventory = null;
				
				foreach(CardInventory inail in PlayerData.Data._SkillCardData)
				{
					if(inail.cardName == _CardNameToUp)
					{
						_inventory = inail;
						break;
					}
				}
				
				
				PlayerData.Data.mySkillCard.Add((MyCard)clone(_inventory));
				
				// Analytics: skill bought
				
				string eventType = "Skill Buy";
				var eventData = new Dictionary<string, object>();
				eventData.Add(_inventory.cardName,_inventory.cardName);
				UnityAnalytics.CustomEvent(eventType,eventData);

                // Equality checks fire only on the purchase that makes the owned count exactly 3,
                // 9 or 15.
                if (PlayerData.Data.mySkillCard.Count == 3)
                {
                    PlayerData.Data.ShowAchivementRunTimes("EARN 3 SPELL", false);
                }
                else if (PlayerData.Data.mySkillCard.Count == 9)
                {
                    PlayerData.Data.ShowAchivementRunTimes("EARN 9 SPELL", false);
                }
                else if (PlayerData.Data.mySkillCard.Count == 15)
                {
                    PlayerData.Data.ShowAchivementRunTimes("EARN 15 SPELL", false);
                }

				_SoundControl.PlayOneSound(_Sound);
			}
			else
			{
                // Tutorial step, when Achievement.Tutorial is false and a "Tutorial" object
                // exists. It hides and reparents the local "Point" marker, moves the tutorial's
                // own Point onto the unit info panel, turns group object 1 on and object 2 off,
                // and closes the panel on child 1 if it is showing.
                if (!Achievement.Tutorial && GameObject.Find("Tutorial"))
                {
                    var _point = transform.parent.parent.FindChild("Point").gameObject;
                    _point.SetActive(false);
                    _point.transform.SetParent(transform.parent);
                    var pointClick = GameObject.Find("Tutorial").transform.FindChild("Point");
                    pointClick.GetComponent<RectTransform>().anchoredPosition = GameObject.Find("skeleton_warrior(Clone)info").GetComponent<RectTransform>().anchoredPosition;
                    pointClick.gameObject.SetActive(true);
                    var trans = GameObject.Find("Tutorial").transform;

                    var _group = GameObject.Find("Tutorial").GetComponent<ArrayGameobject>();
                    _group._GameObject[1].SetActive(true);
                    _group._GameObject[2].SetActive(false);

                    if (trans.GetChild(1).gameObject.activeInHierarchy)
                    {
                        trans.GetChild(1).GetComponent<TutorialPanel>().TurnOfPanel();
                    }
                }
				CardInventory _inventory = null;
				
				foreach(CardInventory inail in PlayerData.Data._UnitCardData)
				{
					if(inail.cardName == _CardNameToUp)
					{
						_inventory = inail;
						break;
					}
				}			
				
				PlayerData.Data.myUnitCard.Add((MyCard)clone(_inventory));
				
				// Analytics: unit bought
				string eventType = "Unit Buy";
				var eventData = new Dictionary<string, object>();
				eventData.Add(_inventory.cardName,_inventory.cardName);
				UnityAnalytics.CustomEvent(eventType,eventData);
				_SoundControl.PlayOneSound(_Sound);

                if (PlayerData.Data.myUnitCard.Count == 5)
                {
                    PlayerData.Data.ShowAchivementRunTimes("EARN 5 UNITS", false);
                }
                else if (PlayerData.Data.myUnitCard.Count == 15)
                {
                    PlayerData.Data.ShowAchivementRunTimes("EARN 15 UNITS", false);
                }
                else if (PlayerData.Data.myUnitCard.Count == 30)
                {
                    PlayerData.Data.ShowAchivementRunTimes("EARN 30 UNITS", false);
                }

                // count totals every owned unit card whose name matches a boss unit, duplicates
                // included. The hero achievements are checked only when the card just bought is
                // itself a boss.
                int count = 0;
                bool isHero = false;
                foreach (Unit unit in PlayerData.Data.AllUnits)
                {
                    if (unit.Boss)
                    {
                        if (unit.UnitName == _inventory.cardName)
                        {
                            isHero = true;
                        }
                        foreach (MyCard myCard in PlayerData.Data.myUnitCard)
                        {
                            if (myCard.cardName == unit.UnitName)
                            {
                                count++;
                            }
                        }
                    }
                }
                if (isHero)
                {
                    if (count == 3)
                    {
                        PlayerData.Data.ShowAchivementRunTimes("EARN 3 HERO", false);
                    }
                    if (count == 9)
                    {
                        PlayerData.Data.ShowAchivementRunTimes("EARN 9 HERO", false);
                    }
                    if (count == 15)
                    {
                        PlayerData.Data.ShowAchivementRunTimes("EARN 15 HERO", false);
                    }
                }
            }
			
			// Payment and the button lock depend on finding a GameObject named after the card; the
			// card has already been added above either way.
			if(GameObject.Find(this._CardNameToUp))
			{
				ShopCard _card = GameObject.Find(this._CardNameToUp).GetComponent<ShopCard>();

                // In this path the price is taken from gold and counted as gold used; the 100000 and
                // 500000 achievements unlock in order through AchivementGoldUsed 0 then 1.
                if (!this._goldBuy)
                {
                    PlayerData.Data.gold -= _card.price;
                    Achievement.GoldUsed += _card.price;

                    if (SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED)
                    {
                        SA_Singleton<UM_GameServiceManager>.instance.SubmitScores("leaderboard_highscore", Achievement.GoldUsed);
                    }

                    if (Achievement.AchivementGoldUsed == 0 && Achievement.GoldUsed > 100000)
                    {
                        PlayerData.Data.ShowAchivementRunTimes("USE 100000 GOLD", false);
                        Achievement.AchivementGoldUsed++;
                    }

                    // Runs straight after the first check, so one purchase that lifts GoldUsed
                    // from 90000 to 600000 unlocks both achievements and moves AchivementGoldUsed
                    // from 0 to 2.
                    if(Achievement.AchivementGoldUsed == 1 && Achievement.GoldUsed > 500000)
                    {
                        PlayerData.Data.ShowAchivementRunTimes("USE 500000 GOLD", false);
                        Achievement.AchivementGoldUsed++;
                    }
                }
                else
                {
                    PlayerData.Data._GoldBuy -= _card.price;
                    // Purchases from _GoldBuy count 200 times the price toward GoldUsed, so a
                    // price of 5 adds 1000. This path checks no gold-used achievements.
                    Achievement.GoldUsed += _card.price * 100 * 2;

                    if (SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED)
                    {
                        SA_Singleton<UM_GameServiceManager>.instance.SubmitScores("leaderboard_highscore", Achievement.GoldUsed);
                    }
                }

				_card.ChangePrice();

				_card.ShowCardLevel();
                if (Achievement.Tutorial)
                {
                    SaveGame.Save();
                }

                this._Effect.SetActive(true);

                // Locks the button after a charged purchase; EnableBuy must be called before it
                // can buy again.
                this._Button.interactable = false;
			}
		}
		else
		{
			// Only DisableBuy(true) sets _ShowMoreGold, so a click after DisableBuy(false) does
			// nothing.
			if(_ShowMoreGold)
			{
                this._Gold.ShowCashDiamonPanel();
			}
		}
	}
	
	/// <summary>
	/// Builds a new MyCard from the catalogue entry's name and level, so the owned list holds its
	/// own object.
	/// </summary>
	private MyCard clone(CardInventory inventory)
	{
		return new MyCard(inventory.cardName, inventory.level);
	}
}
