/*
 * Raises zombie units for the caster's side. The spawn count per batch is the rounded zone power,
 * and each unit takes its stats from a CardInventory built for the skill level. Units are kept on
 * the caster's side of its base and set to fight the targetTag side.
 */
using UnityEngine;


public class DeadRiseZone : CreateItemRandomZone
{
    #region Pubilc member
    public AudioClip say;
    #endregion
    #region Private member
    private CardInventory ZombieInfo;
    private float BaseEPos;

    #endregion
    protected override void SetSetting()
    {
        base.SetSetting();
        // A power of 3 spawns three units per batch.
        _ItemOneTime = MathP.Rounding(power);
    }

    protected override void Start()
    {
        base.Start();
        Camera.main.GetComponent<SoundControl>().PlayOneSound(say);
        ZombieInfo = new CardInventory("Nozombie", setting.level, false);

        Initialize();
    }

    protected override void SetItemInfo(GameObject item)
    {
        if (targetTag == "Enemy")
        {
            BaseEPos = GameObject.Find("baseE").transform.position.x;
            // Pulls units that land past the caster's base back in front of it: with baseE at x
            // 20, a unit at 21 moves to 19.5.
            if (item.transform.position.x > BaseEPos)
                item.transform.position = new Vector2(BaseEPos - 0.5f, item.transform.position.y);
            
        }
        else
        {
            BaseEPos = GameObject.Find("base").transform.position.x;
            if (item.transform.position.x < BaseEPos)
                item.transform.position = new Vector2(BaseEPos + 0.5f, item.transform.position.y);
        }

        var move = item.GetComponent<AIMove>();
        if (targetTag == "Enemy")
        {
            item.tag = "Player";
            

        }
        else
        {
            // Zombies raised for the enemy side take its tag and go on layer 9.
            item.tag = "Enemy";
            item.layer = 9;
            move.mask.value = 256;//layer 8
        }
        // Stats come from ZombieInfo, not from the zone's own power.
        var unit = item.GetComponent<UnitAttack>();
        unit.damage = MathP.Rounding(ZombieInfo.power);


        move.OriginArange = ZombieInfo.range;
        move.speed = ZombieInfo.durationSpeed;
        move.targetTag = targetTag;

        var infor = item.GetComponent<InforUnitBar>();

        infor.maxHP = ZombieInfo.maxHP;
        infor.defense = MathP.Rounding(ZombieInfo.defense);
        infor.armor = MathP.Rounding(ZombieInfo.armor);
        infor.magicRes = MathP.Rounding(ZombieInfo.magicRes);

        

    }
    
}
