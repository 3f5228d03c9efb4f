/*
 * Gives the hero and every unit on the hero's own side within 10 units a BunnyGeneralPoint. The
 * point lasts 10 seconds and its hit count comes from the hero's level. The zone is destroyed
 * right after Start.
 */
using UnityEngine;

public class BunnyGeneralZone : ZoneSkill {

    public GameObject _Effect;
    public GameObject _BlockEffect;

    private Transform hero;

    /// <summary>
    /// Left empty so that base Awake setup does not run.
    /// </summary>
    protected override void Awake() {
    }

    protected override void Start() {
        arange = 10;
        if (CompareTag("PlayerBullet")) {
            // This zone targets allies, so a PlayerBullet zone picks "Player" units.
            targetTag = "Player";
        }
        else {
            targetTag = "Enemy";
        }

        // SetHeroSetting must run before Start, because hero is used here; the hero gets its point
        // directly.
        var point = hero.gameObject.AddComponent<BunnyGeneralPoint>();
        point._Effect = _Effect;
        point._BlockEffect = _BlockEffect;
        point.hitNumer = MathP.Rounding(power);
        point.lifeTime = 10;

        GetAllTargetNear();
        // A delay of zero removes the zone at the end of this frame, once the points are handed
        // out.
        Destroy(gameObject, 0f);
    }

    protected override void ActionOnTargets(GameObject Target) {
        // Skips the hero so it does not get a second point.
        if (Target != hero.gameObject) {
            var point = Target.AddComponent<BunnyGeneralPoint>();
            point._Effect = _Effect;
            point._BlockEffect = _BlockEffect;
            point.hitNumer = MathP.Rounding(power);
            point.lifeTime = 10;
        }
    }

    private void SetHeroSetting(Transform Hero) {
        hero = Hero;
        int level = Hero.GetComponent<InforUnitBar>().level;
        // Power is 3 + 0.2 * level; at level 5 that is 4, which gives a hit count of 4 after
        // rounding.
        power = 3 + level * 0.2f;
        lifeTime = 3 + level *0.2f;
    }

}
