/*
 * Splits a boss into two linked units and merges them back into a hero. The first instance's Start
 * spawns a companion from _Boss 0.5 to the left and moves itself 0.5 to the right. Outside the
 * shop, it sets the companion's stats from the "NoBossFireswordRed" card and adds a BossFiresword
 * that points back to this one. When either half is destroyed outside a scene change, OnDestroy
 * asks the surviving half to run CreateHero. CreateHero stuns that half, plays an animation,
 * spawns _Hero with "BossFiresword" stats and kills the survivor. _Transformer marks that death as
 * a transformation, so only a death with no partner left lowers the hero count and notifies the
 * card.
 */
using UnityEngine;
using System.Collections;

public class BossFiresword : MonoBehaviour {
    public Sprite _UnitSprite;

    /// <summary>
    /// The companion gets false here, so its own Start does not spawn another companion.
    /// </summary>
    [HideInInspector]
    public bool _FirstUnit = true;

    public GameObject _Hero;
    public GameObject _Boss;

    public UnitCard _cardCretate { get; set; }
    public GameObject _otherUnit { get; set; }
    public bool _Transformer { get; set; }

    private bool _inShop;

    void Start()
    {
        if (_FirstUnit)
        {
            // The card is kept on this component and cleared on the unit info. It is handed to the
            // hero in Disapear and notified in OnDestroy.
            _cardCretate = GetComponent<InforUnitBar>().cardCreate;
            GetComponent<InforUnitBar>().cardCreate = null;
            _inShop = GetComponent<AIMove>()._InShop;

            Vector3 pos = transform.position;
            // Both halves sit 1 unit apart around the original position, and the companion is
            // offset 0.1 on z.
            _otherUnit = Instantiate(_Boss, new Vector3(pos.x - 0.5f, pos.y, pos.z - 0.1f), transform.rotation) as GameObject;
            pos.x += 0.5f;
            transform.position = pos;

            _otherUnit.tag = tag;
            _otherUnit.name = "UnitShow";

            // In the shop the companion only copies display settings and gets DestroyOnLoad. It
            // gets no BossFiresword, and OnDestroy skips shop units, so no merging happens there.
            if (_inShop)
            {
                _otherUnit.transform.parent = transform.parent;
                _otherUnit.GetComponent<AIMove>().speed = GetComponent<AIMove>().speed;
                _otherUnit.GetComponent<AIMove>()._InShop = GetComponent<AIMove>()._InShop;

                _otherUnit.GetComponentInChildren<SpriteMelee>()._InGame = GetComponentInChildren<SpriteMelee>()._InGame;
                _otherUnit.GetComponent<InforUnitBar>().enabled = GetComponent<InforUnitBar>().enabled;

                _otherUnit.AddComponent<DestroyOnLoad>();
            }
            else
            {
                CardInventory _Info = new CardInventory("NoBossFireswordRed", GetComponent<InforUnitBar>().level, false);

                InforUnitBar _infoH = _otherUnit.GetComponent<InforUnitBar>();
                _infoH.maxHP = _Info.maxHP;
                _infoH.defense = MathP.Rounding(_Info.defense);
                _infoH.armor = MathP.Rounding(_Info.armor);
                _infoH.magicRes = MathP.Rounding(_Info.magicRes);

                _infoH.level = _Info.level;
                _infoH.Properties = new Unit(PlayerData.Data, "NoBossFireswordRed");
                _infoH.cardCreate = null;

                AIMove _move = _otherUnit.GetComponent<AIMove>();
                _move.OriginArange = _Info.range;
                _move.speed = _Info.durationSpeed;
                _move._SurviveMode = GetComponent<AIMove>()._SurviveMode;

                SpriteMelee curSprite = _otherUnit.transform.GetChild(0).GetComponent<SpriteMelee>();
                curSprite.idieTime = _Info.idieTime;

                _otherUnit.GetComponent<UnitAttack>().damage = MathP.Rounding(_Info.power);

                // Fields are set right after AddComponent. Unity calls Start later, so the new
                // instance already sees _FirstUnit false when its Start runs.
                _otherUnit.AddComponent<BossFiresword>();
                _otherUnit.GetComponent<BossFiresword>()._otherUnit = gameObject;
                _otherUnit.GetComponent<BossFiresword>()._FirstUnit = false;
                _otherUnit.GetComponent<BossFiresword>()._cardCretate = _cardCretate;
                _otherUnit.GetComponent<BossFiresword>()._Hero = _Hero;
                _otherUnit.GetComponent<BossFiresword>()._UnitSprite = _UnitSprite;
            }
        }
    }

    void OnDestroy()
    {
        // Scene changes and shop units are skipped, so unloading the scene spawns no hero and
        // changes no counts.
        if (!ApLoadLevel.ChangeScene && !_inShop)
        {
            if (_otherUnit)
            {
                // The partner is still alive, so it turns into the hero instead of this death
                // being counted.
                _otherUnit.GetComponent<BossFiresword>().CreateHero();
            }
            else if (!_Transformer)
            {
                // This is reached only when this half dies with no partner left and not through
                // CreateHero, so the hero count and the card are updated once.
                PlayerIngame _player = Camera.main.GetComponent<PlayerIngame>();
                _player._CurNumberHero--;
                _player.ShowCurHero();

                _cardCretate.UnitDie();
            }
        }
    }
    
    public void CreateHero()
    {
        StartCoroutine("Disapear");
    }

    IEnumerator Disapear()
    {
        // The stun and fire stop are never undone, because this object dies at the end of the
        // coroutine.
        GetComponentInChildren<SpriteMelee>()._stopFire++;
        GetComponent<AIMove>()._Stun++;

        GetComponentInChildren<Animator>().SetBool("oho", true);

        // The wait of 1.85 s lets the "oho" animation play before the hero appears.
        yield return new WaitForSeconds(1.85f);

        CardInventory _UnitInfo = new CardInventory("BossFiresword", GetComponent<InforUnitBar>().level, false);

        GameObject unitP = Instantiate(_Hero, transform.position, transform.rotation) as GameObject;

        InforUnitBar curInfor = unitP.GetComponent<InforUnitBar>();
        curInfor.maxHP = _UnitInfo.maxHP;
        curInfor.defense = MathP.Rounding(_UnitInfo.defense);
        curInfor.armor = MathP.Rounding(_UnitInfo.armor);
        curInfor.magicRes = MathP.Rounding(_UnitInfo.magicRes);

        curInfor.level = GetComponent<InforUnitBar>().level;
        curInfor.Properties = new Unit(PlayerData.Data, "BossFiresword");
        // The hero takes over the card, so its own death can still be reported.
        curInfor.cardCreate = _cardCretate;

        AIMove _move = unitP.GetComponent<AIMove>();
        _move.OriginArange = _UnitInfo.range;
        _move.speed = _UnitInfo.durationSpeed;
        _move._SurviveMode = GetComponent<AIMove>()._SurviveMode;

        SpriteMelee curSprite = unitP.transform.GetChild(0).GetComponent<SpriteMelee>();
        curSprite.idieTime = _UnitInfo.idieTime;

        unitP.GetComponent<UnitAttack>().damage = MathP.Rounding(_UnitInfo.power);

        // If the hero prefab has a SpecicalSkill, it is set up as a player skill with this unit's
        // sprite.
        if (unitP.GetComponent<SpecicalSkill>())
        {
            SpecicalSkill _skill = unitP.GetComponent<SpecicalSkill>();
            _skill._IsPlayer = true;
            _skill.playerInfo = Camera.main.GetComponent<PlayerIngame>();
            _skill._SkillImage = _UnitSprite;
        }

        // This is set before Die, so this half's OnDestroy skips both the partner call and the
        // hero count.
        _Transformer = true;
        GetComponent<InforUnitBar>().Die();
    }
}
