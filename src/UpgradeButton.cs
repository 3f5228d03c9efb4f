/*
 * Spends currency to raise one card's level by one. Callers set _CardNameToUp and _IsMagic and
 * call Enable with the currency kind. UpgradeNow then finds the matching MyCard in the skill or
 * unit list and reads the price from the ShopCard object named after the card. It charges gold or
 * _GoldBuy and feeds the gold-used total to the leaderboard and achievements. Finally it saves
 * once the tutorial flag is set, refreshes the ShopCard, and plays the effect and sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeButton : MonoBehaviour {

    public SoundControl _SoundControl;
    public AudioClip _Sound;
    public string _CardNameToUp { get; set; }
    public bool _IsMagic { get; set; }
    public Sprite _DisableSprite;
    public Sprite _NomalSprite;
    public Sprite _DiamonSprite;
    public GameObject _Effect;
    public Button _Button;

    /// <summary>
    /// Set by the last Enable call; it decides whether UpgradeNow charges gold or _GoldBuy.
    /// </summary>
    bool _diamonUpgra;

    void Start()
    {
        Disable();
    }

    /// <summary>
    /// Whenever the panel hides, the effect stops and the button greys out, so a card must be
    /// enabled again before another upgrade.
    /// </summary>
    void OnDisable()
    {
        _Effect.SetActive(false);
        Disable();
    }

    public void Disable()
    {
        _Button.interactable = false;
        _Button.image.sprite = _DisableSprite;
    }

    /// <summary>
    /// Enable(false) shows the gold sprite and Enable(true) the diamond sprite. Enable does not
    /// check that the player can pay; UpgradeNow does.
    /// </summary>
    public void Enable(bool diamon)
    {
        _Button.interactable = true; 
        if (!diamon)
        {
            _Button.image.sprite = _NomalSprite;
        }
        else
        {
            _Button.image.sprite = _DiamonSprite;
        }
        _diamonUpgra = diamon;
    }

    public void UpgradeNow()
    {
        // Skill cards cannot be upgraded at all until Achievement.Tutorial is true.
        if (_IsMagic)
        {
            if (!Achievement.Tutorial)
            {
                return;
            }

            foreach (MyCard mc in PlayerData.Data.mySkillCard)
            {
                if (mc.cardName == _CardNameToUp)
                {
                    // The price comes from the ShopCard on the scene object whose name equals the
                    // card name, so that object must exist when the button is pressed.
                    int price = GameObject.Find(_CardNameToUp).GetComponent<ShopCard>().price;
                    // If the matching balance is below the price, nothing happens: no charge, no
                    // effect and no sound.
                    if ((!_diamonUpgra && PlayerData.Data.gold >= price) || (_diamonUpgra && PlayerData.Data._GoldBuy >= price))
                    {
                        if (!_diamonUpgra)
                        {
                            PlayerData.Data.gold -= price;
                            // GoldUsed is a running total, submitted as the high-score leaderboard
                            // value whenever the game service is connected.
                            Achievement.GoldUsed += price;
                            if (UM_GameServiceManager.instance.ConnectionSate == UM_ConnectionState.CONNECTED)
                            {
                                UM_GameServiceManager.instance.SubmitScores("leaderboard_highscore", Achievement.GoldUsed);
                            }
                            // AchivementGoldUsed is a stage counter: stage 0 awards the first
                            // achievement above 100000 gold and stage 1 the second above 500000.
                            // Both checks run in sequence, so one purchase taking GoldUsed from
                            // 90000 to 600000 awards both and leaves the stage at 2.
                            if (Achievement.AchivementGoldUsed == 0 && Achievement.GoldUsed > 100000)
                            {
                                PlayerData.Data.ShowAchivementRunTimes("USE 100000 GOLD", false);
                                Achievement.AchivementGoldUsed++;
                            }
                            if (Achievement.AchivementGoldUsed == 1 && Achievement.GoldUsed > 500000)
                            {
                                PlayerData.Data.ShowAchivementRunTimes("USE 500000 GOLD", false);
                                Achievement.AchivementGoldUsed++;
                            }
                            if (Achievement.Tutorial)
                            {
                                SaveGame.Save();
                            }
                        }
                        else
                        {
                            PlayerData.Data._GoldBuy -= price;
                            // Diamond spending counts 200 times toward the gold-used total (a
                            // price of 5 adds 1000), but no achievement check runs on this path.
                            Achievement.GoldUsed += (price * 200);
                            if (UM_GameServiceManager.instance.ConnectionSate == UM_ConnectionState.CONNECTED)
                            {
                                UM_GameServiceManager.instance.SubmitScores("leaderboard_highscore", Achievement.GoldUsed);
                            }
                        }
                        mc.level++;
                        if (Achievement.Tutorial)
                        {
                            SaveGame.Save();
                        }
                        // After the level rises, the ShopCard is flagged for the upgrade notice
                        // and told to recompute its price and redraw its level.
                        ShopCard sc = GameObject.Find(mc.cardName).GetComponent<ShopCard>();
                        sc._IsUpgraNotice = true;
                        sc.ChangePrice();
                        sc.ShowCardLevel();
                        // Switching the effect off and then on restarts it even while an earlier
                        // upgrade's effect is still showing; EndAllowUpGra hides it 0.6 s later.
                        _Effect.SetActive(false);
                        _Effect.SetActive(true);
                        _SoundControl.PlayOneSound(_Sound);
                        CancelInvoke("EndAllowUpGra");
                        Invoke("EndAllowUpGra", 0.6f);
                    }
                    // The loop stops at the first name match whether or not the purchase went
                    // through, so at most one card is charged per press.
                    break;
                }
            }

        }
        else
        {
            // Before the tutorial flag is set, unit upgrades work only while the fourth child of
            // the Tutorial object is active. In that case the pointer moves onto the
            // skeleton_warrior(Clone)info card, that panel closes, and the tutorial list swaps its
            // second object for its third. Otherwise the press is ignored.
            if (!Achievement.Tutorial)
            {
                if (GameObject.Find("Tutorial"))
                {
                    Transform tutorial = GameObject.Find("Tutorial").transform;
                    if (tutorial.GetChild(3).gameObject.activeInHierarchy)
                    {
                        transform.parent.FindChild("Point").gameObject.SetActive(false);
                        tutorial.FindChild("Point").gameObject.SetActive(true);
                        tutorial.FindChild("Point").GetComponent<RectTransform>().anchoredPosition = GameObject.Find("skeleton_warrior(Clone)info").GetComponent<RectTransform>().anchoredPosition;
                        tutorial.GetChild(3).GetComponent<TutorialPanel>().TurnOfPanel();
                        ArrayGameobject tutorialList = GameObject.Find("Tutorial").GetComponent<ArrayGameobject>();
                        tutorialList._GameObject[1].SetActive(false);
                        tutorialList._GameObject[2].SetActive(true);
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

            // The unit path repeats the skill path against myUnitCard, with the same pricing,
            // charging, achievement and refresh steps.
            foreach (MyCard mc in PlayerData.Data.myUnitCard)
            {
                if (mc.cardName == _CardNameToUp)
                {
                    int price = GameObject.Find(_CardNameToUp).GetComponent<ShopCard>().price;
                    if ((!_diamonUpgra && PlayerData.Data.gold >= price) || (_diamonUpgra && PlayerData.Data._GoldBuy >= price))
                    {
                        if (!_diamonUpgra)
                        {
                            PlayerData.Data.gold -= price;
                            Achievement.GoldUsed += price;
                            if (UM_GameServiceManager.instance.ConnectionSate == UM_ConnectionState.CONNECTED)
                            {
                                UM_GameServiceManager.instance.SubmitScores("leaderboard_highscore", Achievement.GoldUsed);
                            }
                            if (Achievement.AchivementGoldUsed == 0 && Achievement.GoldUsed > 100000)
                            {
                                PlayerData.Data.ShowAchivementRunTimes("USE 100000 GOLD", false);
                                Achievement.AchivementGoldUsed++;
                            }
                            if (Achievement.AchivementGoldUsed == 1 && Achievement.GoldUsed > 500000)
                            {
                                PlayerData.Data.ShowAchivementRunTimes("USE 500000 GOLD", false);
                                Achievement.AchivementGoldUsed++;
                            }
                            if (Achievement.Tutorial)
                            {
                                SaveGame.Save();
                            }
                        }
                        else
                        {
                            PlayerData.Data._GoldBuy -= price;
                            Achievement.GoldUsed += (price * 200);
                            if (UM_GameServiceManager.instance.ConnectionSate == UM_ConnectionState.CONNECTED)
                            {
                                UM_GameServiceManager.instance.SubmitScores("leaderboard_highscore", Achievement.GoldUsed);
                            }
                        }
                        mc.level++;
                        if (Achievement.Tutorial)
                        {
                            SaveGame.Save();
                        }
                        ShopCard sc = GameObject.Find(mc.cardName).GetComponent<ShopCard>();
                        sc._IsUpgraNotice = true;
                        sc.ChangePrice();
                        sc.ShowCardLevel();
                        _Effect.SetActive(false);
                        _Effect.SetActive(true);
                        _SoundControl.PlayOneSound(_Sound);
                        CancelInvoke("EndAllowUpGra");
                        Invoke("EndAllowUpGra", 0.6f);
                    }
                    break;
                }
            }

        }
    }

    void EndAllowUpGra() 
    { 
        _Effect.SetActive(false);    
    }

}
