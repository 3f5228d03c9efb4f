/*
 * Heals every non-building target in range through a short BuffHealthPoint. The point gets the
 * zone's power and a pooled effect parented to the target, so the effect moves with the target.
 * Only the shared ZoneSkill setup is used for settings.
 */
using UnityEngine;

public class BuffHealth : ZoneSkill {
    public GameObject effects;

    protected override void Start() {
        base.Start();
        GetAllTargetNear();
        Initialize();
    }

    protected override void ActionOnTargets(GameObject target) {
        // Unlike the armor and resistance zones, the base action runs before the building check,
        // so it also runs for buildings.
        base.ActionOnTargets(target);

        if (!target.GetComponent<InforUnitBar>().Properties.Building) {
            GameObject getEffect = ObjectPoolManager.CreatePooled(effects, target.transform.position, Quaternion.identity);
            getEffect.transform.parent = target.transform;

            BuffHealthPoint Point = target.AddComponent<BuffHealthPoint>();
            Point.AmountBuff = power;
            // The heal point lasts 1.267 seconds and is given the effect so the two are tied
            // together.
            Point.lifeTime = 1.267f;
            Point.dying = true;
            Point._Effect = getEffect;
        }

    }

    protected override void SetSetting() {
        base.SetSetting();
    }
}
