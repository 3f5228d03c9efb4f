/*
 * Turns a hero into a life-stealing melee fighter for 6 seconds. SetHeroSetting lowers its armor,
 * defense and magicRes buffs by 20 percent of their base values and shortens idieTime. It also
 * routes its attacks through _Bloodsucking with a heal amount based on damage and level.
 * DisableSkill reverses each change and returns the zone to the pool.
 */
using UnityEngine;

public class BossLifeStealerZone : MonoBehaviour {
    public Bloodsucking _Bloodsucking;

    private UnitAttack unitAttack;
    private SpriteMelee spritemelee;
    private InforUnitBar info;

    void SetHeroSetting(Transform Hero) {
        info = Hero.GetComponent<InforUnitBar>();

        // Each stat's buff is reduced by its base value rounded to 20 percent; for example, armor
        // 55 gives a reduction of 11.
        info._BuffArmor -= MathP.Rounding(info.armor / 100f * 20);
        info._BuffDefense -= MathP.Rounding(info.defense / 100f * 20);
        info._BuffMagicRes -= MathP.Rounding(info.magicRes / 100f * 20);

        spritemelee = Hero.GetComponentInChildren<SpriteMelee>();
        spritemelee.idieTime -= 0.4f;
        unitAttack = Hero.GetComponent<UnitAttack>();

        // Heal = rounded damage * (0.4 + 0.02 * level); damage 100 at level 10 gives 60.
        _Bloodsucking.SetUpRecoverHP(MathP.Rounding(unitAttack.damage * ((0.4f) + 0.02f * info.level)));

        unitAttack._TypeAttack = AIAttack.TypeAttack.SpecMelee;
        unitAttack.attackItem = _Bloodsucking.gameObject;

        StartCoroutine("DisableSkill");
    }

    public void HeroDie() {
        ObjectPoolManager.DestroyPooled(gameObject);
    }

    System.Collections.IEnumerator DisableSkill() {
        yield return new WaitForSeconds(6);
        unitAttack._TypeAttack = AIAttack.TypeAttack.Melee;
        unitAttack.attackItem = null;
        spritemelee.idieTime += 0.4f;

        // Uses the same expressions as the reduction, so the two cancel when armor, defense and
        // magicRes have not changed during the 6 seconds.
        info._BuffArmor += MathP.Rounding(info.armor / 100f * 20);
        info._BuffDefense += MathP.Rounding(info.defense / 100f * 20);
        info._BuffMagicRes += MathP.Rounding(info.magicRes / 100f * 20);

        ObjectPoolManager.DestroyPooled(gameObject);
    }
}
