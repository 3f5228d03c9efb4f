/*
 * Summon skill. Start reads the sandshaman level from the spawner list for the AI side or from the
 * player's cards, then builds a "mummy" CardInventory at that level once. Update triggers the
 * skill whenever it is not delayed. CashNow spawns pooled smoke and instantiates a mummy with
 * range, speed, power, defenses, HP and idle time copied from that card, then sets its side.
 */
using UnityEngine;
public class SandshamanSkill : UnitSkill
{
    public GameObject Mummy;
    public GameObject Smoke;

    private PlayerData data;
    private bool isAI;
    private int lv;
    private CardInventory Info;


    protected override void Start()
    {
        base.Start();
        // Needs an object named "PlayerCustom" that has a PlayerData.
        data = GameObject.Find("PlayerCustom").GetComponent<PlayerData>();

        if (CompareTag("Enemy"))
        {
            isAI = true;
        }
        else
        {
            isAI = false;
        }
        
        // The level stays 0 if no match is found.
        lv = 0;
        
        if (isAI)
        {
            EnemyInstantiate eIns = GameObject.Find("baseE").GetComponent<EnemyInstantiate>();
            // There is no break here, so the AI side uses the last match, while the player side
            // stops at the first.
            foreach (EnemyApproaching enemy in eIns.enemys)
            {
                if (enemy.unitName == "sandshaman")
                {
                    lv = enemy._Level;
                }
            }
        }
        else if(CompareTag("Player"))
        {
            foreach (MyCard card in data.myUnitCard)
            {
                if (card.cardName == "sandshaman")
                {
                    lv = card.level;
                    break;
                }
            }
        }
        
        // This is built once, so the mummy's stats stay fixed at the level found in Start.
        Info = new CardInventory("mummy", lv, false);
    }

    void Update()
    {
        if (!_Delay)
        {
            RepareForSkill();
        }
    }
    
    protected override void CashNow()
    {
        GameObject mummy = null;
        GameObject smoke = ObjectPoolManager.CreatePooled(Smoke, transform.position, Quaternion.identity);
        smoke.SendMessage("SetPool");

        mummy = Instantiate(Mummy, transform.position, Quaternion.identity) as GameObject;
        AIMove aiMove = mummy.GetComponent<AIMove>();
        aiMove.OriginArange = Info.range;
        aiMove.speed = Info.durationSpeed;
        mummy.tag = tag;
        
        if (isAI)
        {
            // The AI side also gets layer 9 and mask 256; the player side keeps the prefab's
            // settings.
            mummy.layer = 9;
            aiMove.mask.value = 256;
            aiMove.targetTag = "Player";
        }
        else
        {
            aiMove.targetTag = "Enemy";
        }

        UnitAttack unitAttack = mummy.GetComponent<UnitAttack>();
        unitAttack.damage = MathP.Rounding(Info.power);

        InforUnitBar info = mummy.GetComponent<InforUnitBar>();
        info.maxHP = Info.maxHP;
        info.defense = MathP.Rounding(Info.defense);
        info.armor = MathP.Rounding(Info.armor);
        info.magicRes = MathP.Rounding(Info.magicRes);

        // The idle time goes to the SpriteMelee on the mummy's first child.
        mummy.transform.GetChild(0).GetComponent<SpriteMelee>().idieTime = Info.idieTime;
    }
}
