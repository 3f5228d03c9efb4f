/*
 * Runs a hero's special skill on a cooldown, through a UI button for the player or automatically
 * for AI heroes. Start picks the mode and does nothing in the shop; Update turns the _coolDown
 * flag into a SkillNow coroutine, and an AI hero fires once its cooldown is over, the shared
 * HeroSkill is idle and, when _MustSeeEnemy is set, an enemy is known. OnDestroy gives back the
 * hero count and the button slot.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SpecicalSkill : MonoBehaviour
{
    public float _DelayTime = 20;
    public AnimationClip skill;
    public bool _IsPlayer { get; set; }

    public Sprite _SkillImage { get; set; }

    public PlayerIngame playerInfo { get; set; }

    public Animator _Animator;

    public bool _MustSeeEnemy;

    public int _setNormalSkill = 3;

    public bool IsRandomHero { get; set; }

    private HeroSkill heroSkill;
    private SpriteHuB spriteHuB;
    private AIMove ai;
    private float _SkillAfferTime;
    private bool _coolDown;
    private bool _aiCoolDownComplete;
    private CoolDownLayer _CoolDownLayer;
    private GameObject bt;
    private Button _ButtonPlayerSkill;
    private Image _ButtonPlayerImage;
    private bool _Quit;
   
    void Start()
    {
        spriteHuB = GetComponentInChildren<SpriteHuB>();
        _SkillAfferTime = spriteHuB.skillAffter.length;
        ai = GetComponent<AIMove>();

        if (ai._InShop == false)
        {

            // Start needs a scene object named TestHero carrying HeroSkill.
            heroSkill = GameObject.Find("TestHero").GetComponent<HeroSkill>();

            if (_IsPlayer)
            {
                CreateSkillButton();
                _coolDown = true;
            }
            else
            {
                // AI heroes wait four seconds before their first cooldown starts, so their first
                // skill comes no sooner than 4 plus _DelayTime seconds.
                StartCoroutine(Repare());
            }
        }
    }

    void Update()
    {
        if (_coolDown == true)
        { StartCoroutine(SkillNow()); }

        // heroSkill._Wait == 0 means the shared HeroSkill is free, so two heroes never run a special
        // skill at the same moment.
        if (_aiCoolDownComplete == true && heroSkill._Wait == 0 && Time.time != 0)
        {
            if ((ai.enemy != null && _MustSeeEnemy) || _MustSeeEnemy == false)
            {
                _aiCoolDownComplete = false;
                heroSkill.Skill(skill.length, transform, _SkillAfferTime);
                _coolDown = true;
            }
        }
    }

    IEnumerator SkillNow()
    {
        // Clearing the flag first means Update starts one SkillNow per request.
        _coolDown = false;

        if (_IsPlayer)
        {
            _CoolDownLayer._CoolDownTime = _DelayTime;
            _CoolDownLayer.enabled = true;
            _ButtonPlayerSkill.interactable = false;
        }

        // After the wait an AI hero becomes ready to fire from Update, while a player button
        // becomes clickable again.
        yield return new WaitForSeconds(_DelayTime);

        if (!_IsPlayer)
        {
            _aiCoolDownComplete = true;
        }
        else
        {
            _ButtonPlayerSkill.interactable = true;
        }
    }

    private void CreateSkillButton()
    {
         // Find gives null when no object has that name, which Unity treats as false, so an
         // existing button is reused.
         if (GameObject.Find(transform.name + "SkillButton") == false)
        {
            bt =  GameObject.Instantiate(heroSkill._CashSkillButton, Vector2.zero, Quaternion.identity) as GameObject;
            bt.name = (transform.name + "SkillButton");
            bt.transform.SetParent(GameObject.Find("Canvas").transform);
        }
        else
        {
            bt = GameObject.Find(transform.name + "SkillButton");
        }

        RectTransform rectTran = bt.transform.GetComponent<RectTransform>();

        for (int i = 0; i < playerInfo._HeroCard.Length; i++)
        {
            if (playerInfo._HeroCard[i]._Status == false)
            {
                playerInfo._HeroCard[i]._Status = true;
                playerInfo._HeroCard[i]._HeroName = name;

                // Example with a 100 by 80 button in slot 2: a 1000-wide screen gives (50 - 500,
                // 160) = (-450, 160), a 1200-wide screen gives (100 - 600, 320) = (-500, 320);
                // with no free slot the position is left unchanged.
                if (Screen.width < 1110)
                {
                    rectTran.anchoredPosition = new Vector2(rectTran.rect.width / 2 - Screen.width / 2f, i * rectTran.rect.height);
                }
                else
                {
                    rectTran.anchoredPosition = new Vector2(rectTran.rect.width - Screen.width / 2f, i * rectTran.rect.height * 2);
                }

                break;
            }
        }

        _ButtonPlayerImage = bt.transform.GetComponent<Image>();
        _ButtonPlayerImage.sprite = _SkillImage;

        CashSkillButton cashSK = bt.transform.GetComponent<CashSkillButton>();
        cashSK._HeroSkill = heroSkill;
        cashSK._SecicalSkill = this;

        _CoolDownLayer = bt.transform.GetChild(0).GetComponent<CoolDownLayer>();

        _ButtonPlayerSkill = bt.GetComponent<Button>();
        // The button starts unclickable; the cooldown that Start requests enables it after
        // _DelayTime.
        _ButtonPlayerSkill.interactable = false;

        _ButtonPlayerImage.enabled = true;
        _CoolDownLayer.enabled = true;
    }

    public void SkillNowByHand()
    {
        // Fires without checking HeroSkill._Wait, then restarts the cooldown.
        heroSkill.Skill(skill.length, transform, _SkillAfferTime);
        _coolDown = true;
    }

    IEnumerator Repare()
    {
        yield return new WaitForSeconds(4f);
        _coolDown = true;
    }

    //AI Skill in Shop
    public void EnableInShop()
    {
        // Previews start only from the rest value or 0, so a running preview is not restarted
        // while _setNormalSkill is neither 1 nor 2.
        if (_Animator.GetInteger("skill") == _setNormalSkill || _Animator.GetInteger("skill") == 0)
        {
            StartCoroutine("ShowSkill");
        }
    }

    private IEnumerator ShowSkill()
    {

        // The preview holds skill value 1 for the skill clip and 2 for the after-skill clip, with
        // _SkillingInShop set throughout.
        ai._SkillingInShop = true;
        _Animator.SetInteger("skill", 1);

        yield return new WaitForSeconds(skill.length);

        _Animator.SetInteger("skill", 2);
        yield return new WaitForSeconds(_SkillAfferTime);

        _Animator.SetInteger("skill", _setNormalSkill);
        ai._SkillingInShop = false;
    }

    void OnApplicationQuit()
    {
        _Quit = true;
    }

    void OnDestroy()
    {
        // Skipped on application quit or while ApLoadLevel.ChangeScene is set, so the bookkeeping
        // runs only for heroes destroyed during play.
        if (_Quit == false && ApLoadLevel.ChangeScene == false)
        {
            if (playerInfo != null)
            {
                --playerInfo._CurNumberHero;
                playerInfo.ShowCurHero();
            }

            if (_IsPlayer)
            {
                bt.GetComponent<Button>().interactable = false;

                _ButtonPlayerImage.enabled = false;
                _CoolDownLayer.enabled = false;

                // Frees the card slot claimed in CreateSkillButton, matched by name, so a later
                // hero can take that row.
                foreach (HeroCardSlot heroSlot in playerInfo._HeroCard)
                {
                    if (heroSlot._HeroName == name)
                    {
                        heroSlot._HeroName = string.Empty;
                        heroSlot._Status = false;
                        break;
                    }
                }
            }
            else
            {
                //Random Skill
                if (IsRandomHero == true)
                {
                    Camera.main.GetComponent<TaskBar>()._EnemyInstantiate.HeroRandomDie();
                }
            }
        }
    }

   
}
