/*
 * Gives every non-building target in range a CloneTroop component that expires after skillTimes
 * seconds. The duration and range come from the skill setting.
 */
using UnityEngine;

public class CloneTroopZone : ZoneSkill {
    GameObject clone;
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
            // Logs the name of each unit that receives a clone.
            print(target.name);
            CloneTroop _Point = target.AddComponent<CloneTroop>();

            //phu cac thong so yeu cau
            _Point.lifeTime = skillTimes;
            _Point.dying = true;
        }

        #endregion
    }

    protected override void SetSetting() {
        base.SetSetting();

        // The clone duration comes from the setting's durationSpeed.
        skillTimes = setting.durationSpeed;

        arange = setting.range;
    }

}
