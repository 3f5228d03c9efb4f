/*
 * Runs a scripted combat tutorial using UI overlays, a dim image and the pause button. The
 * expected flow is StartTut, Next on the 1tongquan panel, StartTutorial waiting for 12 money,
 * BuyFirst, ShowSecond after 1.95 s, BuySecond, ChechUnitHP waiting for the player unit's first
 * hit, BuyThird, Cash, Free, and Next on the 5free panel. ShowSecond must run before BuySecond,
 * because it finds the player unit and adds the skill that ChechUnitHP uses. Meanwhile, UpdateGold
 * shows an upgrade prompt at 100 money until the upgrade is pressed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TutorialCombat : MonoBehaviour {

    public Button _CashSpellZone;
    public GameObject[] _Dialog;
    public RectTransform _Point;
    public Image _Black;
    /// <summary>
    /// Index 4 is also used: Free shows it and Next hides it for the 5free panel.
    /// </summary>
    public UnityEngine.GameObject[] _OtherTut;      //0 : tut text    1 : about unit     2 about skill       3:about cashon
    public MoneyControl _Money;
    public PauseGameBT _PauseBT;
    public TaskBar _TaskBar;
    public RectTransform[] CardButton;
    public GameObject[] _ButtonTutorial;
    public CardTutorial[] _CardTutorial;
    public GameObject _UpgraTut;
    public Button _UpgraButton;
    public Transform[] bg = new Transform[4];

    InforUnitBar _PlayerUnit;
    TutorialCashSkill skill;
    bool _upgra;
    bool _cashSpellTut;
    /// <summary>
    /// Polls each frame until _upgra is set. At 100 money it shows the prompt once, enables the
    /// upgrade button and disables the first two unit cards and the first spell card. Below 100
    /// only the prompt is hidden; the card buttons come back only through Upgra.
    /// </summary>
    IEnumerator UpdateGold()
    {
        _UpgraButton.onClick.AddListener(() =>
        {
            Upgra();
        });
        while (!_upgra)
        {
            if (_Money.CurrentMoney >= 100)
            {
                if (!_UpgraTut.activeInHierarchy)
                {
                    _UpgraButton.enabled = true;
                    _TaskBar.allUnitCard[0].GetCardButton().enabled = false;
                    _TaskBar.allUnitCard[1].GetCardButton().enabled = false;
                    _TaskBar.allSpellCard[0].GetCardButton().enabled = false;
                    _PauseBT.Pause(false);
                    _UpgraTut.SetActive(true);
                }

            }
            else
                if (_UpgraTut.activeInHierarchy)
                    _UpgraTut.SetActive(false);
            yield return null;
        }
    }
    void Upgra()
    {
        // _upgra makes the upgrade step run once, and it also ends the UpdateGold loop on that
        // loop's next frame.
        if (!_upgra)
        {
            _upgra = true;
            _PauseBT.Pause(false);
            _UpgraTut.SetActive(false);
            _TaskBar.allUnitCard[0].GetCardButton().enabled = true;
            _TaskBar.allUnitCard[1].GetCardButton().enabled = true;
            _TaskBar.allSpellCard[0].GetCardButton().enabled = true;
        }
    }
    public void StartTut()
    {
        _UpgraButton.enabled = false;
        // With money reset to 0, the 12 and 100 thresholds used later can be reached only by money
        // gained during the tutorial.
        _Money.CurrentMoney = 0;
        _PauseBT.Pause(false);
        _Black.enabled = true;
        gameObject.SetActive(true);
        StartCoroutine("UpdateGold");
        _OtherTut[0].SetActive(true);
        transform.SetAsLastSibling();
        // The first spell card stays locked until ChechUnitHP unlocks it.
        _TaskBar.allSpellCard[0].Lock = true;
    }

    public void Next(GameObject tut)
    {
        tut.SetActive(false);
        _Black.enabled = false;
        // Panels are told apart only by their GameObject names.
        if (tut.name == "1tongquan")
        {
            _OtherTut[0].SetActive(false);
            _PauseBT.Pause(false);
            StartCoroutine("StartTutorial");
        }
        else
            if (tut.name == "5free")
            {
                _OtherTut[4].SetActive(false);
                _PauseBT.Pause(false);
            }
    }

    public void Cash()
    {
        // Acts only after ChechUnitHP sets _cashSpellTut. Clearing the flag stops later calls from
        // casting again or restarting Free.
        if (_cashSpellTut)
        {
            _Point.gameObject.SetActive(false);
            _Black.enabled = false;
            _OtherTut[3].SetActive(false);
            _TaskBar.CashSpell();
            _cashSpellTut = false;
            StartCoroutine("Free");

        }
    }

    IEnumerator StartTutorial()
    {
        // The spell zone stays disabled until Free enables it again.
        _CashSpellZone.enabled = false;
        while (true)
        {
            if (_Money.CurrentMoney >= 12)
            {
                _Dialog[0].SetActive(true);
                if (Time.timeScale == 1)
                    _PauseBT.Pause(false);
                _Black.enabled = true;
                transform.SetAsLastSibling();
                _ButtonTutorial[0].SetActive(true);

                // The overlay buttons copy position, scale and size from the real card images so
                // they sit over them, and each CardTutorial is linked to its card. The break ends
                // the loop after this single pass.
                CardButton[0].anchoredPosition = _TaskBar.allUnitCard[0].GetCardImageRect().anchoredPosition;
                CardButton[0].localScale = _TaskBar.allUnitCard[0].GetCardImageRect().localScale;
                CardButton[0].sizeDelta = _TaskBar.allUnitCard[0].GetCardImageRect().sizeDelta;
                _CardTutorial[0].unitCard = _TaskBar.allUnitCard[0];
                _Point.anchoredPosition = CardButton[0].anchoredPosition;
                _Point.gameObject.SetActive(true);
                CardButton[1].anchoredPosition = _TaskBar.allUnitCard[1].GetCardImageRect().anchoredPosition;
                CardButton[1].localScale = _TaskBar.allUnitCard[1].GetCardImageRect().localScale;
                CardButton[1].sizeDelta = _TaskBar.allUnitCard[1].GetCardImageRect().sizeDelta;
                _CardTutorial[1].unitCard = _TaskBar.allUnitCard[1];
                CardButton[2].anchoredPosition = _TaskBar.allSpellCard[0].GetCardImageRect().anchoredPosition;
                CardButton[2].localScale = _TaskBar.allSpellCard[0].GetCardImageRect().localScale;
                CardButton[2].sizeDelta = _TaskBar.allSpellCard[0].GetCardImageRect().sizeDelta;
                _CardTutorial[2].spellCard = _TaskBar.allSpellCard[0];
                break;

            }
            yield return null;
        }



    }
    public void BuyFirst()
    {
        _Black.enabled = false;
        _PauseBT.Pause(false);
        _ButtonTutorial[0].SetActive(false);
        _Point.gameObject.SetActive(false);
        Invoke("ShowSecond",1.95f);
    }
    void ShowSecond()
    {
        _Black.enabled = true;
        _OtherTut[1].SetActive(true);
        _ButtonTutorial[1].SetActive(true);
        _PauseBT.Pause(false);
        _Point.anchoredPosition = CardButton[1].anchoredPosition;
        _Point.gameObject.SetActive(true);
        // Takes the first AIMove tagged Player, adds an inactive TutorialCashSkill to it and
        // points that skill back here. ChechUnitHP depends on _PlayerUnit and skill being set by
        // this step.
        AIMove[] units = FindObjectsOfType<AIMove>();
        foreach (AIMove unit in units)
        {
            if (unit.CompareTag("Player"))
            {

                _PlayerUnit = unit.GetComponent<InforUnitBar>();
                skill = _PlayerUnit.gameObject.AddComponent<TutorialCashSkill>();
                skill.Active = false;
                skill.Tut =this;
                break;

            }

        }
    }
    public void BuySecond()
    {
        _Dialog[0].SetActive(false);
        _Point.gameObject.SetActive(false);
        _Black.enabled = false;
        _OtherTut[1].SetActive(false);
        _ButtonTutorial[1].SetActive(false);
        _PauseBT.Pause(false);
        StartCoroutine("ChechUnitHP");
    }
    IEnumerator ChechUnitHP()
    {
        
        // Waits frame by frame until the player unit's firstHit is true.
        while (!_PlayerUnit.firstHit)
        {
            yield return null;
        }
        // Arms Cash, activates the skill, centres the camera on the unit and unlocks the first
        // spell card.
        _cashSpellTut = true;
        _Dialog[1].SetActive(true);
        _Point.anchoredPosition = CardButton[2].anchoredPosition;
        _Point.gameObject.SetActive(true);
        skill.Active = true;
        MoveBG();
        if (Time.timeScale != 0)
            _PauseBT.Pause(false);
        _TaskBar.allSpellCard[0].Lock = false;
        transform.SetAsLastSibling();
        _Black.enabled = true;
        _OtherTut[2].SetActive(true);
        _ButtonTutorial[2].SetActive(true);
    }

    /// <summary>
    /// Moves the main camera to the player unit's x and shifts each background that has a
    /// CamControl by the same move, scaled by its speed ratio. For example, moving from x 2 to 10
    /// with layer speed 0.5 and camera speed 1 gives a shift of 4. Backgrounds without a CamControl
    /// are left in place.
    /// </summary>
    void MoveBG()
    {
        float oldX =Camera.main.transform.position.x;
        Camera.main.transform.position = new Vector3(_PlayerUnit.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z);
        float newX = _PlayerUnit.transform.position.x;
        for (int i = 0; i <= bg.Length - 1; i++)
        {
            if (bg[i].GetComponent<CamControl>())
            {
                float shift =(newX-oldX)*bg[i].GetComponent<CamControl>().camSpeed/Camera.main.GetComponent<CamControl>().camSpeed;
                bg[i].GetComponent<CamControl>().BGTranslate(shift);
            }
        }
    }

    public void BuyThird()
    {
        _Dialog[1].SetActive(false);
        _ButtonTutorial[2].SetActive(false);
        
        // Calls ChooseTutorial on the spell card linked in StartTutorial, then swaps OtherTut[2]
        // for OtherTut[3].
        _CardTutorial[2].spellCard.ChooseTutorial();
        _OtherTut[2].SetActive(false);
        _OtherTut[3].SetActive(true);
        _Point.anchoredPosition = Vector2.zero;
    }

    IEnumerator Free()
    {
        // The first wait goes through CoroutineUtil.WaitForRealSeconds. The second is
        // WaitForSeconds, which uses scaled time and so does not finish while Time.timeScale is 0.
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.1f));
        // Moving each card object to last sibling draws it after its siblings.
        _TaskBar.allUnitCard[0].SetAsLastSibling();
        _TaskBar.allUnitCard[1].SetAsLastSibling();
        _TaskBar.allSpellCard[0].SetAsLastSibling();
        _CashSpellZone.enabled = true;
        _PauseBT.Pause(false);
        yield return new WaitForSeconds(1f);
        if (Time.timeScale != 0)
            _PauseBT.Pause(false);

        _OtherTut[4].SetActive(true);
    }
}
