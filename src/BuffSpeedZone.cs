/*
 * Speeds up every non-building target in range with a DoubleSpeed point for skillTimes seconds and
 * attaches a pooled effect to each target. The power, duration and range come from the skill
 * setting.
 */
using UnityEngine;

public class BuffSpeedZone : ZoneSkill {
    public GameObject _BuffEffect;
    public Vector3 addPos = Vector3.zero;

    protected override void Start() {
        base.Start();
        GetAllTargetNear();
        Initialize();
    }

    protected override void ActionOnTargets(GameObject target) {
        #region Effecttive

        base.ActionOnTargets(target);

        if (!target.GetComponent<InforUnitBar>().Properties.Building) {
            //Them buff - Hien tai ADD()
            DoubleSpeed _Point = target.AddComponent<DoubleSpeed>();

            // The zone's power is passed on as the percentage value.
            _Point._Percent = power;

            //phu cac thong so yeu cau
            _Point.lifeTime = skillTimes;
            _Point.dying = true;
            GameObject _Buff = ObjectPoolManager.CreatePooled(_BuffEffect, target.transform.position, target.transform.rotation);
            // Parenting makes the effect follow the target.
            _Buff.transform.parent = target.transform;
        }

        #endregion
    }

    protected override void SetSetting() {
        base.SetSetting();

        power = setting.power;
        skillTimes = setting.durationSpeed;

        arange = setting.range;
    }

}
