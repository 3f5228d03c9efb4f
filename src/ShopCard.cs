/*
 * Drives one card in the shop screen. At Start it reads the card's unit flags, base buy and
 * upgrade prices, unlocked and owned state, and any inventory slot it already fills, then wires a
 * click handler. A click goes to Chose, which blocks input during the tutorial and treats a second
 * click within half a second as a request to put the card into the first free inventory slot.
 * Chose then moves the shared selection frame onto the card, fills the info panel and preview, and
 * sets the buy or upgrade buttons on CardUpgraInfo from the current price. Prices come from
 * GetGold, which grows 1.2 times per level, and switch to the _GoldBuy currency from level 20.
 * State is shared through the static PlayerData.Data and Achievement objects and through the Shop
 * component on the main camera.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/*
	Class ShopCard:

	Huong dan tao the doi voi ShopCard.cs
	
	1: Tao the prefab voi cac thanh phan can thiet nhu hinh the, Gameobject Event, hinh bieu thi da duoc chon.
	2: Add ShopCard.cs vao the.
	3; GameObject _Display = gameobject de tao ra unit dai dien trong shop page (chi doi voi unit).
	4: string[] _Description = mo ta the, khong nen qua 250 tu, neu mo ta dai thi doi lai pivot vertal cua the text Description.
	5: string cardName = ten the
	6: _CardNameInGame = ten def the.
	7: price = gia cua the.
	8: isMagic = true voi the phep, fales voi unit
	9: _TextPos = vi tri se hien thong tin the len
	10: _GoldBuy = true neu la nang cap unit qua 20
	11: Kiem tra lai thuoc tinh của users
	12: Tao tron bo prefab
	13; Them prefab vao shop script
	
*/
public class ShopCard : Card
{
    /// <summary>
    /// Numeric property ids built by SetCardProperty from the unit's flags, where 11 marks a boss.
    /// UnlockCard reads it to show the Boss badge, and Chose passes it as an array to
    /// Shop.HienDacTinhUnit.
    /// </summary>
    private List<int> _propertyId = new List<int>();
    /// <summary>
    /// Set true once the owned card's level is 20 or more. The price is then checked against
    /// PlayerData.Data._GoldBuy instead of PlayerData.Data.gold, and GetGold's result is scaled
    /// down (see UnlockCard).
    /// </summary>
    public bool _GoldBuy;
    public string _CardNameInGame;
    public GameObject _Display;
    public string[] _Description = new string[5];
    /// <summary>
    /// Unit record from PlayerData.Data.AllUnits whose UnitName equals cardName. It is set only for
    /// unit cards, so the magic-card paths never read it.
    /// </summary>
    private Unit _cardProperties;
    private Shop _shop;
    /// <summary>
    /// Selection frame shared by every card through Shop._CardChosse. Chose re-parents it under the
    /// chosen card, and OnDestroy moves it out before this card goes away.
    /// </summary>
    private RectTransform _cardChosse;
    /// <summary>
    /// Base upgrade cost from the ..DataUp tables. GetGold scales it by level.
    /// </summary>
    private int _priceUpgra;
    public int price { get; set; }
    private bool _bossCard;
    /// <summary>
    /// Time.time of the last effect-bearing click, compared against _doubleClickTime to detect a
    /// double click.
    /// </summary>
    private float _lastChooseTime;
    /// <summary>
    /// Half the screen height in pixels, cached once in Start and used as the visibility threshold
    /// in CheckVisible.
    /// </summary>
    private float _screenHeight2;
    private float _oldPosY;
    /// <summary>
    /// Maximum gap in seconds between two clicks for Chose to count them as a double click.
    /// </summary>
    private float _doubleClickTime = 0.5F;

    public Vector2 _TextPos { get; set; }

    public bool _AllowChosse { get; set; }

    public RectTransform Booth { get; set; }

    public Text ShowCardName { get; set; }

    /// <summary>
    /// While true, the next Chose call skips double-click detection and clears this flag instead.
    /// </summary>
    public bool _IsUpgraNotice { get; set; }

    public Image _SelectImage { get; set; }

    /// <summary>
    /// True once the card occupies an inventory slot. It is set in UnlockCard when the saved use
    /// list names this card, and in AddCardToInventory; it blocks adding the card again.
    /// </summary>
    public bool CardInUse { get; set; }

    /// <summary>
    /// Order matters here: SetCardProperty must run before UnlockCard, which checks _propertyId for
    /// the boss id, and before SetCardEvent, which reads _cardProperties.Boss. allowUse is only
    /// known after UnlockCard, so the visibility polling is set up after it.
    /// </summary>
    protected override void Start()
    {
        // Every card finds the Shop on the main camera, so the main camera must carry a Shop
        // component before any card starts.
        _shop = Camera.main.GetComponent<Shop>();
        this._Canvas = _shop.booth;
        // Screen.height is an int, so dividing by 2F keeps the fraction. For example, 1081 gives
        // 540.5.
        this._screenHeight2 = Screen.height / 2F;
        base.Start();
        this._AllowChosse = true;
        this._cardChosse = _shop._CardChosse;
        // Strips the "(Clone)" suffix Unity adds to instantiated objects.
        this.name = this.name.Replace("(Clone)", string.Empty).Trim();

        this.SetCardProperty();
        this.UnlockCard();
        this.SetCardEvent();
        // Only usable cards poll CheckVisible. The interval is 0.3 seconds on mobile and 0.2
        // seconds elsewhere, starting immediately.
        if (this.allowUse)
        {
            if (Application.isMobilePlatform)
            {
                this.InvokeRepeating("CheckVisible", 0, 0.3f);
            }
            else
            {
                this.InvokeRepeating("CheckVisible", 0, 0.2f);
            }
        }

        // Places the tutorial pointer over this card while the tutorial is unfinished. The pointer
        // sits 50 units below the card on screens narrower than 1110 pixels and 100 below
        // otherwise. Once the tutorial is done, the pointer is hidden.
        if (this.cardName == "BossLifeStealer")
        {
            if (!Achievement.Tutorial)
            {
                ArrayGameobject point = GameObject.Find("Tutorial").GetComponent<ArrayGameobject>();
                if (Screen.width < 1110)
                {
                    // Reads point._GameObject[0] through [3], so the Tutorial object's
                    // ArrayGameobject needs at least four entries.
                    point._GameObject[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(this._CardPositon.anchoredPosition.x, this._CardPositon.anchoredPosition.y - 50);
                }
                else
                {
                    point._GameObject[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(this._CardPositon.anchoredPosition.x, this._CardPositon.anchoredPosition.y - 100);
                }

                point._GameObject[0].SetActive(true);
                point._GameObject[1].SetActive(true);
                point._GameObject[2].SetActive(false);
                point._GameObject[3].SetActive(false);
            }
            else
            {
                GameObject.Find("Tutorial").transform.FindChild("Point").gameObject.SetActive(false);
            }
        }
        else if (this.cardName == "chamMau")
        {
            if (!Achievement.Tutorial)
            {
                GameObject.Find("Tutorial2").transform.FindChild("Point").GetComponent<RectTransform>().anchoredPosition = this._CardPositon.anchoredPosition;
                GameObject.Find("Tutorial2").transform.FindChild("Point").gameObject.SetActive(true);
            }
            else
            {
                GameObject.Find("Tutorial2").transform.FindChild("Point").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Fills price, _priceUpgra, allowUse, _GoldBuy and CardInUse for this card. Each lookup takes
    /// the first entry whose name equals cardName. When nothing matches, the field keeps its
    /// earlier value, which is 0 for a fresh card.
    /// </summary>
    private void UnlockCard()
    {
        if (this.isMagic)
        {
            foreach (CardInventory itemUnit in PlayerData.Data._SkillCardData)
            {
                if (itemUnit.cardName == cardName)
                {
                    this.price = itemUnit.cost;
                    break;
                }
            }

            foreach (CardInventory itemUnit in PlayerData.Data._SkillCardDataUp)
            {
                if (itemUnit.cardName == cardName)
                {
                    this._priceUpgra = itemUnit.cost;
                    break;
                }
            }
        }
        else
        {
            foreach (CardInventory itemUnit in PlayerData.Data._UnitCardData)
            {
                if (itemUnit.cardName == cardName)
                {
                    this.price = itemUnit.cost;
                    break;
                }
            }

            foreach (CardInventory itemUnit in PlayerData.Data._UnitCardDataUp)
            {
                if (itemUnit.cardName == cardName)
                {
                    this._priceUpgra = itemUnit.cost;
                    break;
                }
            }
        }

        // The card becomes usable only if its name appears in the unlocked list for its kind. An
        // unlocked card with no matching MyCard entry is unlocked but not yet bought.
        this.allowUse = false;
        bool own = false;

        if (this.isMagic)
        {
            foreach (string itme in PlayerData.Data.skillCardUnlocked)
            {
                if (itme == this.cardName)
                {
                    this.allowUse = true;
                    foreach (MyCard info in PlayerData.Data.mySkillCard)
                    {
                        if (info.cardName == this.cardName)
                        {
                            own = true;
                            if (info.level >= 20)
                            {
                                _GoldBuy = true;
                                // For an owned card, the base price is replaced by the upgrade
                                // price. Example with _priceUpgra 100 at level 20: GetGold gives
                                // 100 × 1.2^19 ≈ 3194.8, which divided by 200 is about 15.97. That
                                // value goes through MathP.Rounding and is multiplied by 5. Below
                                // level 20, GetGold's value is rounded directly.
                                this.price = MathP.Rounding(GetGold(info.level) / 200) * 5;
                            }
                            else
                            {
                                _GoldBuy = false;
                                this.price = MathP.Rounding(GetGold(info.level));
                            }
                            break;
                        }
                    }
                    break;
                }
            }

            if (allowUse)
            {
                if (!own)
                {
                    // An unlocked card that is not owned gets the shop's not-bought material and a
                    // "Buy now" label. Chose checks that label to refuse double-click adding.
                    this._CardImage.material = this._shop._NotBuyMaterial;
                    this._text.text = "Buy now";
                }
            }
            else
            {
                // Locked cards hide the label entirely.
                this._text.gameObject.SetActive(false);
            }
        }
        else
        {
            foreach (string itme in PlayerData.Data.unitCardUnlocked)
            {
                if (itme == this.cardName)
                {
                    this.allowUse = true;
                    foreach (MyCard info in PlayerData.Data.myUnitCard)
                    {
                        if (info.cardName == this.cardName)
                        {
                            own = true;
                            if (info.level >= 20)
                            {
                                _GoldBuy = true;
                                this.price = MathP.Rounding(GetGold(info.level) / 200) * 5;
                            }
                            else
                            {
                                _GoldBuy = false;
                                this.price = MathP.Rounding(GetGold(info.level));
                            }
                            break;
                        }
                    }
                    break;
                }
            }

            if (allowUse)
            {
                // Shows the Boss badge child of _EventControl when SetCardProperty added id 11.
                if (this._propertyId.Contains(11))
                {
                    this._EventControl.transform.FindChild("Boss").gameObject.SetActive(true);
                }

                if (!own)
                {
                    this._CardImage.material = this._shop._NotBuyMaterial;
                    this._text.text = "Buy now";
                }
            }
            else
            {
                this._text.gameObject.SetActive(false);
            }
        }

        // _EventControl must have a child named "Select" with an Image. It shows the selected
        // sprite while the card is in use.
        this._SelectImage = this._EventControl.transform.FindChild("Select").GetComponent<Image>();

        if (this.allowUse)
        {
            // The index of the matching entry in the saved use list selects the inventory slot, so
            // _shop._Inventory needs at least as many slots as the list has entries. Every
            // matching entry marks the card and claims its slot.
            if (this._shop.isSkillShop)
            {
                int num = 0;
                foreach (CardUse cardUse in PlayerData.Data.cardSkillUse)
                {
                    if (cardUse.CardName == this.cardName)
                    {
                        this.CardInUse = true;
                        this._SelectImage.sprite = this._shop._CardSelectedSprite;
                        this._SelectImage.enabled = true;
                        this._shop._Inventory[num].ShopCard = this;
                    }

                    num++;
                }
            }
            else
            {
                int num = 0;
                foreach (CardUse cardUse in PlayerData.Data.cardUnitUse)
                {
                    if (cardUse.CardName == this.cardName)
                    {
                        this.CardInUse = true;
                        this._SelectImage.sprite = this._shop._CardSelectedSprite;
                        this._SelectImage.enabled = true;
                        this._shop._Inventory[num].ShopCard = this;
                    }

                    num++;
                }
            }
        }
    }

    /// <summary>
    /// Runs only for unit cards. A unit named cardName must exist in AllUnits, because the flag
    /// checks read _cardProperties right after the search. Flags are tested in a fixed order, so
    /// _propertyId keeps that order, for example a flying ranger gives [9, 5].
    /// </summary>
    private void SetCardProperty()
    {
        if (!this.isMagic)
        {
            foreach (Unit unit in PlayerData.Data.AllUnits)
            {
                if (unit.UnitName == cardName)
                {
                    this._cardProperties = unit;
                    break;
                }
            }

            if (this._cardProperties.Boss)
            {
                this._propertyId.Add(11);
            }

            if (this._cardProperties.Ranger)
            {
                this._propertyId.Add(9);
            }

            if (this._cardProperties.Mage)
            {
                this._propertyId.Add(8);
            }

            if (this._cardProperties.Fly)
            {
                this._propertyId.Add(5);
            }

            if (this._cardProperties.Invisible)
            {
                this._propertyId.Add(7);
            }

            if (this._cardProperties.TankerArmor)
            {
                this._propertyId.Add(3);
            }

            if (this._cardProperties.TankerMagic)
            {
                this._propertyId.Add(12);
            }

            if (this._cardProperties.Immu)
            {
                this._propertyId.Add(6);
            }

            if (this._cardProperties.TrueSight)
            {
                this._propertyId.Add(10);
            }

            if (this._cardProperties.Building)
            {
                this._propertyId.Add(4);
            }

            if (this._cardProperties.AntiMage)
            {
                this._propertyId.Add(1);
            }

            if (this._cardProperties.AntiBuilding)
            {
                this._propertyId.Add(0);
            }

            if (this._cardProperties.AntiRanger)
            {
                this._propertyId.Add(2);
            }
        }
    }

    private void SetCardEvent()
    {
        // A click listener is attached only to usable cards that are magic, boss units, or shown
        // while levelToPlay is not 997. Every other card gets the disabled sprite and no listener,
        // so clicking it never reaches Chose.
        if (this.allowUse && (isMagic || this._cardProperties.Boss || PlayerData.Data.levelToPlay != 997))
        {
            this._Event.onClick.AddListener(delegate { this.Chose(true); });
        }
        else
        {
            this._CardImage.sprite = this.disableTex;
        }
    }

    private void AtDestroy()
    {
    }

    /// <summary>
    /// If the shared selection frame has a parent, it is moved up to this card's grandparent before
    /// destruction. When it is parented under this card, this keeps it from being destroyed along
    /// with the card.
    /// </summary>
    protected override void OnDestroy()
    {
        if (this._cardChosse.parent != null)
        {
            this._cardChosse.SetParent(this.transform.parent.parent);
        }

        base.OnDestroy();
    }

    /// <summary>
    /// Public entry for selecting without the click effect: no double-click check, no frame
    /// animation restart, and any pending _IsUpgraNotice is cleared.
    /// </summary>
    public void Chosse()
    {
        this.Chose(false);
    }
    /// <summary>
    /// Puts the card into the first inventory slot whose CardName is null or empty and appends it
    /// to the matching use list in PlayerData. If every slot is full, nothing changes and CardInUse
    /// stays false. Tutorial steps advance first when this card is the one the active panel
    /// expects.
    /// </summary>
    private void AddCardToInventory()
    {
        if (this._shop.isSkillShop)
        {
            if (!this.CardInUse)
            {
                // tutorial2
                if (!Achievement.Tutorial && GameObject.Find("Tutorial2"))
                {
                    // Advances Tutorial2 when its first child panel is showing and this is
                    // "chamMau": the pointer moves to the inventory, the panel closes, and
                    // StartLevel.Lock is released.
                    Transform tut = GameObject.Find("Tutorial2").transform;
                    if (tut.GetChild(0).gameObject.activeInHierarchy && this.cardName == "chamMau")
                    {
                        GameObject.Find("InventoryBG2 (1)").transform.FindChild("Point").gameObject.SetActive(true);
                        GameObject.Find("Tutorial2").transform.FindChild("Point").gameObject.SetActive(false);
                        GameObject.Find("Tutorial2").GetComponent<ArrayGameobject>()._GameObject[0].GetComponent<TutorialPanel>().TurnOfPanel();
                        Camera.main.GetComponent<StartLevel>().Lock = false;
                    }
                }

                foreach (ShopSlot inv in this._shop._Inventory)
                {
                    if (inv.CardName == string.Empty || inv.CardName == null)
                    {
                        inv._Image.sprite = this._CardImage.sprite;
                        inv.ShopCard = this;
                        PlayerData.Data.cardSkillUse.Add(new CardUse(this.cardName, this._CardImage.sprite));
                        inv.CardName = this.cardName;
                        this._SelectImage.sprite = this._shop._CardSelectedSprite;
                        this._SelectImage.enabled = true;
                        this.CardInUse = true;
                        break;
                    }
                }
            }
        }
        else
        {
            if (!this.CardInUse)
            {
                if (!Achievement.Tutorial && GameObject.Find("Tutorial"))
                {
                    // Tutorial children 4, 5 and 6 are steps checked in that order. Each advances
                    // only for its expected card: skeleton_warrior, then skeleton_archer, then
                    // BossLifeStealer. The last step also unlocks the page button and hides the
                    // Tutorial object.
                    Transform tut = GameObject.Find("Tutorial").transform;
                    RectTransform point = tut.FindChild("Point").GetComponent<RectTransform>();
                    if (tut.GetChild(4).gameObject.activeInHierarchy)
                    {
                        if (this.cardName == "skeleton_warrior")
                        {
                            point.anchoredPosition = GameObject.Find("skeleton_archer(Clone)info").GetComponent<RectTransform>().anchoredPosition;
                            tut.GetChild(4).GetComponent<TutorialPanel>().TurnOfPanel();
                        }
                    }
                    else if (tut.GetChild(5).gameObject.activeInHierarchy)
                    {
                        if (this.cardName == "skeleton_archer")
                        {
                            point.anchoredPosition = GameObject.Find("BossLifeStealer(Clone)info").GetComponent<RectTransform>().anchoredPosition;
                            tut.GetChild(5).GetComponent<TutorialPanel>().TurnOfPanel();
                        }
                    }
                    else if (tut.GetChild(6).gameObject.activeInHierarchy)
                    {
                        if (this.cardName == "BossLifeStealer")
                        {
                            GameObject.Find("InventoryBG2").transform.FindChild("Point").gameObject.SetActive(true);
                            tut.gameObject.SetActive(false);
                            tut.GetChild(6).GetComponent<TutorialPanel>().TurnOfPanel();
                            GameObject.Find("InventoryBG2").transform.FindChild("ChangePageButton").GetComponent<LoadMenu>().Lock = false;
                            ArrayGameobject panels = tut.GetComponent<ArrayGameobject>();
                            panels._GameObject[1].SetActive(false);
                            panels._GameObject[2].SetActive(false);
                            panels._GameObject[3].SetActive(true);
                        }
                    }
                }

                foreach (ShopSlot inv in this._shop._Inventory)
                {
                    if (inv.CardName == string.Empty || inv.CardName == null)
                    {
                        inv._Image.sprite = this._CardImage.sprite;
                        inv.ShopCard = this;
                        PlayerData.Data.cardUnitUse.Add(new CardUse(this.cardName, this._CardImage.sprite));
                        inv.CardName = this.cardName;
                        this._SelectImage.sprite = this._shop._CardSelectedSprite;
                        this._SelectImage.enabled = true;
                        this.CardInUse = true;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hien ra ben phai cua hop thoai chon the quy doi gia tri hom so
    /// </summary>
    private void Chose(bool haveChooseEffect)
    {
        // While the tutorial is unfinished, any card other than the one the active step expects
        // returns here and does nothing. If neither Tutorial object exists, every click is
        // ignored. The empty branches let the expected card through with no extra tutorial action.
        if (!Achievement.Tutorial)
        {
            if (GameObject.Find("Tutorial"))
            {
                Transform tut = GameObject.Find("Tutorial").transform;
                if (tut.GetChild(0).gameObject.activeInHierarchy)
                {
                    // Step 0 accepts only BossLifeStealer. It closes the panel and moves the buy
                    // pointer under the Canvas as the last sibling so it draws on top.
                    if (this.cardName == "BossLifeStealer")
                    {
                        tut.GetChild(0).GetComponent<TutorialPanel>().TurnOfPanel();
                        GameObject.Find("Tutorial").transform.FindChild("Point").gameObject.SetActive(false);
                        GameObject point = GameObject.Find("buyBG").transform.FindChild("Point").gameObject;
                        point.SetActive(true);
                        point.transform.SetParent(GameObject.Find("Canvas").transform);
                        point.transform.SetAsLastSibling();
                    }
                    else
                    {
                        return;
                    }
                }
                else if (tut.GetChild(2).gameObject.activeInHierarchy)
                {
                    // Step 2 accepts only skeleton_warrior, moving the pointer to the upgrade
                    // button.
                    if (this.cardName == "skeleton_warrior")
                    {
                        GameObject.Find("Tutorial").transform.FindChild("Point").gameObject.SetActive(false);
                        GameObject.Find("upgradeBG").transform.FindChild("Point").gameObject.SetActive(true);
                        tut.GetChild(2).GetComponent<TutorialPanel>().TurnOfPanel();
                    }
                    else
                    {
                        return;
                    }
                }
                else if (tut.GetChild(4).gameObject.activeInHierarchy && this.cardName == "skeleton_warrior")
                {
                }
                else if (tut.GetChild(5).gameObject.activeInHierarchy && this.cardName == "skeleton_archer")
                {
                }
                else if (tut.GetChild(6).gameObject.activeInHierarchy && this.cardName == "BossLifeStealer")
                {
                }
                else
                {
                    return;
                }
            }
            else if (GameObject.Find("Tutorial2"))
            {
                Transform tut = GameObject.Find("Tutorial2").transform;
                if (tut.GetChild(0).gameObject.activeInHierarchy && this.cardName == "chamMau")
                {
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }
        }

        if (haveChooseEffect && !this._IsUpgraNotice)
        {
            // Double-click rule: two effect-bearing clicks less than 0.5 seconds apart add the
            // card, unless its label is "Buy now". For example, clicks at 10.0 s and 10.3 s add
            // it; clicks at 10.0 s and 10.6 s only select it.
            if (Time.time - this._lastChooseTime < this._doubleClickTime && this._text.text != "Buy now")
            {
                this.AddCardToInventory();
            }

            this._lastChooseTime = Time.time;
        }
        else
        {
            this._IsUpgraNotice = false;
        }

        CardUpgraInfo cardInfo = Camera.main.GetComponent<CardUpgraInfo>();
        // Re-parents the shared frame onto this card's position, centres it, and puts it last so
        // it draws above the card.
        this._cardChosse.SetParent(this._CardPositon);
        this._cardChosse.anchoredPosition = Vector2.zero;
        this._cardChosse.SetAsLastSibling();
        if (haveChooseEffect)
        {
            // Toggling the frame off and on makes Unity run its disable and enable callbacks
            // again.
            this._cardChosse.gameObject.SetActive(false);
            this._cardChosse.gameObject.SetActive(true);
        }

        // nhung thong tin the tronh shop
        cardInfo.cardSelectName = this.cardName;
        // Passes the card's identity to CardUpgraInfo before EnableBuy, DisableBuy and the other
        // calls below use it.
        cardInfo.cardSelectIsMagic = this.isMagic;
        cardInfo.allowUse = this.allowUse;

        this._shop._CardChosseName = this.cardName;
        this.ShowCardName.text = this._CardNameInGame;
        // Needs a scene object named "InfoButton" with a DetailCardButton. The description array
        // is set before ChangeDescription refreshes the text.
        DetailCardButton _detailCard = GameObject.Find("InfoButton").GetComponent<DetailCardButton>();
        _detailCard._CardInfo = this.cardName;
        _detailCard._Description = this._Description;
        _detailCard.ChangeDescription();

        //kich hoat nhung thong tin cua tung loai the
        if (!this.isMagic)
        {
            // Unit cards rebuild the 3D preview and list their property ids. Magic cards only swap
            // the preview animation.
            this.ShowUnitCardScreen();
            this._shop.HienDacTinhUnit(_propertyId.ToArray());
        }
        else
        {
            this.ShowSkillCardScreen();
        }

        //Dinh gia the
        cardInfo.EnableBuy(_GoldBuy);

        /*
         * Neu the da mua thi dinh gia the bang gia nang cap
         */
        bool own = false;

        // For an owned card, the upgrade price is recomputed from the current level, as in
        // UnlockCard. Buying is disabled, and upgrading is allowed only below level 25 with enough
        // of the right currency and a non-zero price. The method then returns, so the new-card
        // pricing below is skipped.
        if (this.isMagic)
        {
            foreach (MyCard item in PlayerData.Data.mySkillCard)
            {
                if (item.cardName == cardName)
                {
                    // The price is refreshed only when an upgrade entry for this card exists.
                    // Otherwise the earlier price and _GoldBuy stay in force and DisPlayGold is
                    // not called.
                    foreach (CardInventory itemUnit in PlayerData.Data._SkillCardDataUp)
                    {
                        if (itemUnit.cardName == this.cardName)
                        {
                            if (item.level >= 20)
                            {
                                this._GoldBuy = true;
                                this.price = MathP.Rounding(this.GetGold(item.level) / 200) * 5;
                            }
                            else
                            {
                                this.price = MathP.Rounding(this.GetGold(item.level));
                                _GoldBuy = false;
                            }

                            // xuat ra thong tin price
                            _shop.DisPlayGold(true, this.price, this._GoldBuy);
                            break;
                        }
                    }

                    own = true;
                    cardInfo.DisableBuy();
                    // Example: at level 12 with price 300 and 250 gold, upgrade is disabled. At
                    // level 22 the price is checked against PlayerData.Data._GoldBuy instead of
                    // gold.
                    if (item.level >= 25 || (!this._GoldBuy && PlayerData.Data.gold < this.price) || (this._GoldBuy && PlayerData.Data._GoldBuy < this.price) || this.price == 0)
                    {
                        cardInfo.DisableUpgrade();
                    }
                    else
                    {
                        cardInfo.EnableUpgrade(this._GoldBuy);
                    }

                    return;
                }
            }
        }
        else
        {
            foreach (MyCard item in PlayerData.Data.myUnitCard)
            {
                if (item.cardName == cardName)
                {
                    foreach (CardInventory itemUnit in PlayerData.Data._UnitCardDataUp)
                    {
                        if (itemUnit.cardName == this.cardName)
                        {
                            if (item.level >= 20)
                            {
                                this.price = MathP.Rounding(this.GetGold(item.level) / 200) * 5;
                                _GoldBuy = true;
                            }
                            else
                            {
                                this.price = MathP.Rounding(this.GetGold(item.level));
                                this._GoldBuy = false;
                            }

                            _shop.DisPlayGold(true, this.price, this._GoldBuy);
                            break;
                        }
                    }

                    own = true;
                    cardInfo.DisableBuy();
                    if (item.level >= 25 || (!this._GoldBuy && PlayerData.Data.gold < this.price) || (_GoldBuy && PlayerData.Data._GoldBuy < price) || this.price == 0)
                    {
                        cardInfo.DisableUpgrade();
                    }
                    else
                    {
                        cardInfo.EnableUpgrade(this._GoldBuy);
                    }

                    return;
                }
            }
        }

        // Reached only by cards not owned. EnableBuy was already called above, so these branches
        // only override it: locked or zero-priced cards cannot be bought. A gold price above the
        // player's gold disables buying. A _GoldBuy price above the player's _GoldBuy balance
        // calls MoreGold instead.
        if (price == 0 || !this.allowUse)
        {
            cardInfo.DisableBuy();
        }
        else if (!(PlayerData.Data.gold >= this.price || _GoldBuy))
        {
            cardInfo.DisableBuy();
        }
        else if (!(PlayerData.Data._GoldBuy >= this.price || !_GoldBuy))
        {
            cardInfo.MoreGold();
        }

        // Shows the buy price, as opposed to the upgrade price, and keeps upgrade disabled for a
        // card not yet owned.
        if (!own)
        {
            this._shop.DisPlayGold(false, this.price, this._GoldBuy);
            cardInfo.DisableUpgrade();
        }
    }

    /// <summary>
    /// Refreshes the card's selection after its level changes. The first MyCard entry for this card
    /// updates the achievement maximums, then Chose(true) reprices and redraws the panel.
    /// </summary>
    public void ChangePrice()
    {
        if (this.isMagic)
        {
            foreach (MyCard item in PlayerData.Data.mySkillCard)
            {
                if (item.cardName == this.cardName)
                {
                    // A milestone achievement shows only when the new level beats the stored
                    // maximum and is exactly 5, 10, 15, 20 or 25. A level that jumps past a
                    // milestone, for example from 4 to 6, shows none.
                    if (item.level > Achievement.MaxLevelSpell)
                    {
                        Achievement.MaxLevelSpell = item.level;
                        if (item.level == 5)
                        {
                            PlayerData.Data.ShowAchivementRunTimes("UPGRA SPELL LV5", false);
                        }
                        else if (item.level == 10)
                        {
                            PlayerData.Data.ShowAchivementRunTimes("UPGRA SPELL LV10", false);
                        }
                        else if (item.level == 15)
                        {
                            PlayerData.Data.ShowAchivementRunTimes("UPGRA SPELL LV15", false);
                        }
                        else if (item.level == 20)
                        {
                            PlayerData.Data.ShowAchivementRunTimes("UPGRA SPELL LV20", false);
                        }
                        else if (item.level == 25)
                        {
                            PlayerData.Data.ShowAchivementRunTimes("UPGRA SPELL LV25", false);
                        }
                    }

                    // Passing true here also counts as a click for double-click timing.
                    this.Chose(true);
                    break;
                }
            }
        }
        else
        {
            foreach (MyCard item in PlayerData.Data.myUnitCard)
            {
                if (item.cardName == this.cardName)
                {
                    if (item.level > Achievement.MaxLevelUnit)
                    {
                        Achievement.MaxLevelUnit = item.level;
                        if (item.level == 5)
                        {
                            PlayerData.Data.ShowAchivementRunTimes("UPGRA UNIT LV5", false);
                        }
                        else if (item.level == 10)
                        {
                            PlayerData.Data.ShowAchivementRunTimes("UPGRA UNIT LV10", false);
                        }
                        else if (item.level == 15)
                        {
                            PlayerData.Data.ShowAchivementRunTimes("UPGRA UNIT LV15", false);
                        }
                        else if (item.level == 20)
                        {
                            PlayerData.Data.ShowAchivementRunTimes("UPGRA UNIT LV20", false);
                        }
                        else if (item.level == 25)
                        {
                            PlayerData.Data.ShowAchivementRunTimes("UPGRA UNIT LV25", false);
                        }
                    }

                    // Boss units also track a separate hero maximum with its own milestones,
                    // alongside the unit ones.
                    if (this._cardProperties.Boss && item.level > Achievement.MaxLevelHero)
                    {
                        Achievement.MaxLevelHero = item.level;
                        if (item.level == 5)
                        {
                            PlayerData.Data.ShowAchivementRunTimes("UPGRA HERO LV5", false);
                        }
                        else if (item.level == 10)
                        {
                            PlayerData.Data.ShowAchivementRunTimes("UPGRA HERO LV10", false);
                        }
                        else if (item.level == 15)
                        {
                            PlayerData.Data.ShowAchivementRunTimes("UPGRA HERO LV15", false);
                        }
                        else if (item.level == 20)
                        {
                            PlayerData.Data.ShowAchivementRunTimes("UPGRA HERO LV20", false);
                        }
                        else if (item.level == 25)
                        {
                            PlayerData.Data.ShowAchivementRunTimes("UPGRA HERO LV25", false);
                        }
                    }

                    this.Chose(true);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Copies the animator controller from _Display onto the first child of the card's grandparent
    /// and shows that child's Image. Nothing happens when _Display is unset.
    /// </summary>
    private void ShowSkillCardScreen()
    {
        if (this._Display)
        {
            this.transform.parent.parent.GetChild(0).GetComponent<Animator>().runtimeAnimatorController = this._Display.GetComponent<Animator>().runtimeAnimatorController;
            this.transform.parent.parent.GetChild(0).GetComponent<Image>().enabled = true;
        }
    }

    private void ShowUnitCardScreen()
    {
        // xoa nhung unit ban dau
        GameObject[] InGameUnit = GameObject.FindGameObjectsWithTag("Player");
        // Removes every object tagged "Player" first, so only one preview unit exists at a time.
        // This includes previews left by earlier selections.
        foreach (GameObject item in InGameUnit)
        {
            Destroy(item);
        }

        // create unit showhien thi
        GameObject unitNow = GameObject.Instantiate(this._Display);
        // The new preview is tagged "Player" so the next selection removes it. _Display must be
        // set and carry AIMove, InforUnitBar and a SpriteMelee child, because these are read
        // without checks. Movement, the health bar and skills are switched off so the unit stands
        // still in the shop.
        unitNow.tag = "Player";
        unitNow.name = "UnitShow";
        unitNow.transform.parent = this.transform.parent.parent;
        unitNow.GetComponent<AIMove>().speed = 0;
        unitNow.GetComponent<AIMove>()._InShop = true;
        unitNow.GetComponentInChildren<SpriteMelee>()._InGame = false;
        unitNow.GetComponent<InforUnitBar>().enabled = false;
        if (unitNow.GetComponent<UnitSkill>())
        {
            unitNow.GetComponent<UnitSkill>().enabled = false;
        }

        // Adds DestroyOnLoad so the preview is cleaned up with the scene change.
        unitNow.AddComponent<DestroyOnLoad>();

        // Hands the preview to the SpriteFontGUITexture on the main camera.
        SpriteFontGUITexture unitShow = Camera.main.GetComponent<SpriteFontGUITexture>();
        unitShow.SetNow(unitNow.transform);
    }

    /// <summary>
    /// Upgrade cost at a level: _priceUpgra × 1.2^(level − 1). For example, base 100 gives 100 at
    /// level 1, 144 at level 3 and about 619.2 at level 11. Callers round the result through
    /// MathP.Rounding.
    /// </summary>
    private float GetGold(int OldLevel)
    {
        return this._priceUpgra * Mathf.Pow(1.2F, OldLevel - 1);
    }

    /*
     * Check xem co the hien thong tin cua loai the hay khong
     */
    private void CheckVisible()
    {
        // Hides the card's info and click area when its vertical offset plus the booth scroll is
        // more than half the screen height from the centre. For example, with height 1080 the
        // limit is 540, so card y −700 with booth y 100 gives 600 and the card is hidden.
        if (Mathf.Abs(this._CardPositon.anchoredPosition.y + this.Booth.anchoredPosition.y) > this._screenHeight2)
        {
            this._cardInfo.SetActive(false);
            this._EventControl.SetActive(false);
        }
        else
        {
            this._cardInfo.SetActive(true);
            this._EventControl.SetActive(true);
        }
    }
}
