/*
 * Turns a hero into a timed berserker for level + 10 seconds. SetHeroSetting attaches the zone to
 * the hero, adds four percentage buffs and shortens the melee idieTime. It then starts Buff, which
 * restores idieTime, fades _Effect through Update and removes the zone.
 */
using UnityEngine;

public class BersekerZone : MonoBehaviour {
    public SpriteRenderer _Effect;

    private int level;
    private Transform tran;
    private bool _ChangeColor;
    private float oldIdie;
    private SpriteMelee melee;
    /// <summary>
    /// Percentage applied to all four buffs below.
    /// </summary>
    private float percent = 50;

    private void SetHeroSetting(Transform Hero) {
        tran = transform;
        // Parenting keeps the zone and its sprite on the hero as it moves, at a fixed local
        // offset.
        tran.parent = Hero;
        tran.localPosition = new Vector2(0.489f, 0);
        tran.localRotation = Quaternion.identity;
        level = Hero.GetComponent<InforUnitBar>().level;
        var armor = Hero.gameObject.AddComponent<BuffArmorPoint>();
        armor.AmountBuffFPercent = percent;
        // Each buff lives level + 10 seconds, the same total span as Buff's two waits (level + 9,
        // then 1).
        armor.lifeTime = level + 10;
        armor.dying = true;
        var defense = Hero.gameObject.AddComponent<BuffDefensePoint>();
        defense.BuffFPercent = percent;
        defense.lifeTime = level + 10;
        defense.dying = true;
        var magic = Hero.gameObject.AddComponent<BuffMagicRestPoint>();
        magic.BuffFPercent = percent;
        magic.lifeTime = level + 10;
        magic.dying = true;
        var damage = Hero.gameObject.AddComponent<BuffDamagePoint>();
        damage.AmountBuffFPercent = percent;
        damage.lifeTime = level + 10;
        damage.dying = true;
        melee = Hero.GetChild(0).GetComponent<SpriteMelee>();
        // The unmodified value is kept so Buff can put it back exactly.
        oldIdie = melee.idieTime;
        // Cuts idieTime by (20 + level) percent; for example, at level 5 an idieTime of 1.0
        // becomes 1.0 - 0.01 * 25 = 0.75.
        melee.idieTime -= (melee.idieTime / 100) * (20 + level);
        StartCoroutine("Buff");
    }

    System.Collections.IEnumerator Buff() {
        float t = level + 9;
        yield return new WaitForSeconds(t);
        // Starts the fade one second before the zone is destroyed.
        _ChangeColor = true;
        melee.idieTime = oldIdie;
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }

    void Update() {
        if (_ChangeColor) {
            // Lerp toward 0 by deltaTime each frame scales alpha by about (1 - deltaTime), so
            // roughly a third of the alpha remains after the final second.
            _Effect.color = new Color(1, 1, 1, Mathf.Lerp(_Effect.color.a, 0, Time.deltaTime));
        }
    }
}
