/*
 * Shows a selected card's current stats next to its upgraded stats on a set of StatusBar fields,
 * and passes the selection on to the buy and upgrade buttons. Other code sets cardSelectName,
 * cardSelectIsMagic and choseCardImage. On every OnGUI pass the code checks whether the player
 * owns that card in PlayerData's skill or unit list, fills skillCardPara or unitCardPara, and then
 * calls ShowSkillCardInfor or ShowUnitCardInfor. allowUp is shared state set by EnableUpgrade and
 * DisableUpgrade and passed to every bar, so those calls take effect on the next GUI pass.
 */
using UnityEngine;

public class CardUpgraInfo : Card
{
    public StatusBar coolDownBar;
    public StatusBar powerBar;
    public StatusBar costBar;
    public StatusBar rangeBar;
    public StatusBar durationSpeedBar;
    public StatusBar maxHPBar;
    public StatusBar defenseBar;
    public StatusBar armorBar;
    public StatusBar magicResBar;
    public StatusBar speedAtk;
    [HideInInspector]
    public bool cardSelectIsMagic;
    [HideInInspector]
    public string cardSelectName = string.Empty;
    [HideInInspector]
    public Texture2D choseCardImage;
    /// <summary>
    /// Current skill stats in this order: 0 cooldown, 1 power, 2 range, 3 durationSpeed, 4
    /// costIngame. ShowSkillCardInfor reads the same order.
    /// </summary>
    private float[] skillCardPara = new float[5];
    /// <summary>
    /// Current unit stats in this order: 0 cooldown, 1 power, 2 maxHP, 3 defense, 4 armor, 5
    /// magicRes, 6 range, 7 durationSpeed, 8 costIngame, 9 idieTime.
    /// </summary>
    private float[] unitCardPara = new float[10];

    public BuyButton _BuyButton;
    public UpgradeButton _UpgradeButton; 

    private CardInventory setting;
    private PlayerData inventoryInfo;
    private GameObject unitP;
    /// <summary>
    /// Passed as the third argument of every StatusBar.ChangeValue call. Only EnableUpgrade and
    /// DisableUpgrade change it.
    /// </summary>
    private bool allowUp = false;
    
    protected override void Start()
    {
        _showText = false;     
        // The PlayerData found here is reused on every GUI pass, so a GameObject named
        // PlayerCustom with a PlayerData component must exist when Start runs.
        inventoryInfo = GameObject.Find("PlayerCustom").GetComponent<PlayerData>();
        base.Start();

    }

    /// <summary>
    /// Runs on every IMGUI event, so the lookups and bar updates repeat on each pass, not once per
    /// selection.
    /// </summary>
    protected override void OnGUI()
    {
        base.OnGUI();

        // The displayed image follows choseCardImage on each pass, so setting that field from
        // outside is enough to swap it.
        currentImage = choseCardImage;

        // With no selection, the bars and buttons keep whatever they last showed.
        if (cardSelectName != string.Empty)
        {
            bool isUpgra = false;
            if (cardSelectIsMagic)
            {
                // A card counts as owned when its name appears in mySkillCard. A null or empty
                // list goes straight to the not-owned path with isUpgra still false.
                if (inventoryInfo.mySkillCard != null && inventoryInfo.mySkillCard.Count != 0)
                {
                    foreach (MyCard s in inventoryInfo.mySkillCard)
                    {
                        if (s.cardName == cardSelectName)
                        {
                            isUpgra = true;
                            setting = null;
                            foreach (CardInventory data in inventoryInfo._SkillCardDataUp)
                            {
                                if (data.cardName == cardSelectName)
                                {
                                    setting = data;
                                    break;
                                }
                            }

                            // For an owned card, the current stats are rebuilt from its name and
                            // saved level through CardInventory instead of being read from
                            // _SkillCardData. The first name match wins.
                            CardInventory owned = new CardInventory(cardSelectName, s.level, true);
                            skillCardPara[0] = owned.coolDown;
                            skillCardPara[1] = owned.power;
                            skillCardPara[2] = owned.range;
                            skillCardPara[3] = owned.durationSpeed;
                            skillCardPara[4] = owned.costIngame;

                            break;
                        }

                    }

                    ShowSkillCardInfor(isUpgra);
                }
                else
                {
                    ShowSkillCardInfor(isUpgra);
                }
            }
            else
            {
                if (inventoryInfo.myUnitCard != null && inventoryInfo.myUnitCard.Count != 0)
                {
                    foreach (MyCard c in inventoryInfo.myUnitCard)
                    {
                        if (c.cardName == cardSelectName)
                        {
                            isUpgra = true;
                            setting = null;
                            foreach (CardInventory data in inventoryInfo._UnitCardDataUp)
                            {
                                if (data.cardName == cardSelectName)
                                {
                                    setting = data;
                                    break;
                                }
                            }

                            // Same as the skill path, but the stats for the owned level fill all
                            // ten slots of unitCardPara.
                            CardInventory owned = new CardInventory(cardSelectName, c.level, false);
                            unitCardPara[0] = owned.coolDown;
                            unitCardPara[1] = owned.power;
                            unitCardPara[2] = owned.maxHP;
                            unitCardPara[3] = owned.defense;
                            unitCardPara[4] = owned.armor;
                            unitCardPara[5] = owned.magicRes;
                            unitCardPara[6] = owned.range;
                            unitCardPara[7] = owned.durationSpeed;
                            unitCardPara[8] = owned.costIngame;
                            unitCardPara[9] = owned.idieTime;

                            break;
                        }
                    }

                    ShowUnitCardInfor(isUpgra);


                }
                else
                {
                    ShowUnitCardInfor(isUpgra);
                }
            }
        }

    }



    /// <summary>
    /// When the card is not owned, the current stats come from _SkillCardData. The upgraded stats
    /// always come from _SkillCardDataUp, so the selected name must exist there or upgrade stays null.
    /// </summary>
    private void ShowSkillCardInfor(bool isUpgra)
    {

        if (isUpgra == false)
        {
            foreach (CardInventory data in inventoryInfo._SkillCardData)
            {
                if (data.cardName == cardSelectName)
                {
                    setting = data;
                    break;
                }
            }

            skillCardPara[0] = setting.coolDown;
            skillCardPara[1] = setting.power;
            skillCardPara[2] = setting.range;
            skillCardPara[3] = setting.durationSpeed;
            skillCardPara[4] = setting.costIngame;


        }

        // Looked up on each call. ChangeValue takes the current value first and the upgrade value
        // second.
        CardInventory upgrade = null;
        foreach (CardInventory data in inventoryInfo._SkillCardDataUp)
        {
            if (data.cardName == cardSelectName)
            {
                upgrade = data;
                break;
            }
        }

        // The last argument is true for power and cost and false for cooldown, range and
        // durationSpeed.
        coolDownBar.ChangeValue(skillCardPara[0], upgrade.coolDown,allowUp,false);
        powerBar.ChangeValue(skillCardPara[1], upgrade.power,allowUp,true);       
        rangeBar.ChangeValue(skillCardPara[2], upgrade.range, allowUp,false);
        durationSpeedBar.ChangeValue(skillCardPara[3], upgrade.durationSpeed,allowUp,false);
        costBar.ChangeValue(skillCardPara[4], upgrade.costIngame, allowUp,true);

        // Both buttons get the selection here, so their later actions apply to whichever card was
        // drawn last.
        _BuyButton._CardNameToUp = cardSelectName;
        _BuyButton._IsMagic = cardSelectIsMagic;
        _UpgradeButton._CardNameToUp = cardSelectName;
        _UpgradeButton._IsMagic = cardSelectIsMagic;
    }

    /// <summary>
    /// Same steps as ShowSkillCardInfor over the unit tables: current stats come from _UnitCardData
    /// when the card is not owned, and upgrade stats come from _UnitCardDataUp.
    /// </summary>
    private void ShowUnitCardInfor(bool isUpgra)
    {
        if (isUpgra == false)
        {

            foreach (CardInventory data in inventoryInfo._UnitCardData)
            {
                if (data.cardName == cardSelectName)
                {
                    setting = data;
                    break;
                }
            }

            unitCardPara[0] = setting.coolDown;
            unitCardPara[1] = setting.power;
            unitCardPara[2] = setting.maxHP;
            unitCardPara[3] = setting.defense;
            unitCardPara[4] = setting.armor;
            unitCardPara[5] = setting.magicRes;
            unitCardPara[6] = setting.range;
            unitCardPara[7] = setting.durationSpeed;
            unitCardPara[8] = setting.costIngame;
            unitCardPara[9] = setting.idieTime;
        }

        CardInventory upgrade = null;
        foreach (CardInventory data in inventoryInfo._UnitCardDataUp)
        {
            if (data.cardName == cardSelectName)
            {
                upgrade = data;
                break;
            }
        }

        coolDownBar.ChangeValue(unitCardPara[0], upgrade.coolDown,allowUp,false);
        powerBar.ChangeValue(unitCardPara[1], upgrade.power,allowUp,true);
        maxHPBar.ChangeValue(unitCardPara[2], upgrade.maxHP,allowUp,true);
        defenseBar.ChangeValue(unitCardPara[3], upgrade.defense,allowUp,true);
        armorBar.ChangeValue(unitCardPara[4], upgrade.armor,allowUp,true);
        magicResBar.ChangeValue(unitCardPara[5], upgrade.magicRes,allowUp,true);
        rangeBar.ChangeValue(unitCardPara[6], upgrade.range,allowUp,false);
        durationSpeedBar.ChangeValue(unitCardPara[7], upgrade.durationSpeed,allowUp,false);
        costBar.ChangeValue(unitCardPara[8], upgrade.costIngame,allowUp,true);
        // The idieTime value is shown on the speedAtk bar.
        speedAtk.ChangeValue(unitCardPara[9], upgrade.idieTime,allowUp,false);

        _BuyButton._CardNameToUp = cardSelectName;
        _BuyButton._IsMagic = cardSelectIsMagic;
        _UpgradeButton._CardNameToUp = cardSelectName;
        _UpgradeButton._IsMagic = cardSelectIsMagic;

       
    }


    /// <summary>
    /// Passes diamon to the upgrade button unchanged and sets allowUp, which the bars receive from
    /// the next GUI pass on.
    /// </summary>
    public void EnableUpgrade(bool diamon)
    {
        _UpgradeButton.Enable(diamon);
        allowUp = true;
    }

    public void DisableUpgrade()
    {
        _UpgradeButton.Disable();
        allowUp = false;
    }

    public void EnableBuy(bool goldBuy)
    {
        _BuyButton.EnableBuy(goldBuy);
    }

    /// <summary>
    /// DisableBuy and MoreGold both call DisableBuy on the buy button and differ only in the flag:
    /// false here, true in MoreGold.
    /// </summary>
    public void DisableBuy()
    {
        _BuyButton.DisableBuy(false);
    }

    public void MoreGold()
    {
        _BuyButton.DisableBuy(true);
    }
}
