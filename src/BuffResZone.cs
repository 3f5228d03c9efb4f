/*
 * Applies a timed resistance percentage change to every non-building target in range. It follows
 * the same steps as the armor zone but with BuffResPoint: any existing point is replaced, and the
 * sign depends on _IsBuff.
 */
using UnityEngine;

public class BuffResZone : ZoneSkill {
    public GameObject _Effect;

    public bool _IsBuff = true;

    public float amountBuff { get; set; }

    protected override void Start() {
        base.Start();
        GetAllTargetNear();
        Initialize();
    }

    protected override void ActionOnTargets(GameObject target) {
        if (!target.GetComponent<InforUnitBar>().Properties.Building) {
            base.ActionOnTargets(target);

            //Them buff - Hien tai ADD()
            if (target.GetComponent<BuffResPoint>()) {
                // Replacing rather than adding keeps one resistance point per target; the old one
                // is removed at the end of the frame.
                Destroy(target.GetComponent<BuffResPoint>());
            }
            BuffResPoint _AddBuff = target.AddComponent<BuffResPoint>();

            //Dieu kien dau ra
            if (_IsBuff) {
                _AddBuff.AmountBuffFPercent = amountBuff;
                _AddBuff._ChangeSprite = true;
            }
            else {
                // A negative percentage of the same size turns the buff into a reduction, shown
                // without the sprite change.
                _AddBuff.AmountBuffFPercent = -amountBuff;
                _AddBuff._ChangeSprite = false;
            }

            //phu cac thong so yeu cau
            _AddBuff.lifeTime = skillTimes;
            _AddBuff.dying = true;
            _AddBuff._Effect = _Effect;
        }
    }

    protected override void SetSetting() {
        base.SetSetting();

        // Power, duration and range are taken from the setting before Start uses them.
        amountBuff = setting.power;
        skillTimes = setting.durationSpeed;

        //Bug Destroy - kod tim ra nguyen nhan
        if (arange == 0) {
            Application.Quit();
        }

        arange = setting.range;
    }

}
