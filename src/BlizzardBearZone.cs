/*
 * Sends a row of ice along the ground in the caster's facing direction and hits ground targets
 * ahead with delayed spike damage and a slow. The delays grow with distance. ActionOnTargets only
 * collects the non-building units ahead of the zone. Start sorts them by distance and gives each
 * one delays that match the row of ice moving outward.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlizzardBearZone : ZoneSkill {
    public GameObject _Ice;

    private int Index;
    /// <summary>
    /// Distance step, in world units, used to group targets into ice bands for timing.
    /// </summary>
    private float IceWidth = 2; //setting chieu ngang cua ICT

    public float IceDis = 1;
    public float Range = 10f;
    public float Waittime = 0.1f;

    private List<GameObject> Target = new List<GameObject>();

    /// <summary>
    /// Left empty so that base Awake setup does not run.
    /// </summary>
    protected override void Awake() {
    }

    protected override void Start() {
        // Range must be copied into arange before GetAllTargetNear runs, because arange is the
        // range the target search reads.
        arange = Range;
        if (CompareTag("PlayerBullet")) {
            targetTag = "Enemy";
            Ice(true);
        } else {
            targetTag = "Player";
            Ice(false);
        }

        float TranPos = transform.position.x;
        GetAllTargetNear();
        // Targets are ordered from nearest to farthest, which the band counting below relies on.
        GameObject[] SortTargets = MathP.SortTargetsByDistance(Target.ToArray(), transform);

        if (SortTargets.Length != 0) {
            float AddTime = 0;
            for (int i = 0; i < SortTargets.Length; i++) {
                float Distance = Mathf.Abs(SortTargets[i].transform.position.x - TranPos);

                // Advances at most one band per target and adds Waittime + 0.03 to the delay each
                // time. With IceWidth 2 and Waittime 0.1, targets at 0.5, 3 and 5.5 units get
                // delays of 0.13, 0.26 and 0.39.
                if (Index * IceWidth < Distance) { Index += 1; AddTime += Waittime + 0.03f; }
                InforUnitBar infor = SortTargets[i].GetComponent<InforUnitBar>();
                // Flying units get no spike and no slow.
                if (!infor.Properties.Fly) {
                    EarthSpikeHornPoint _Buff = SortTargets[i].AddComponent<EarthSpikeHornPoint>();
                    _Buff._TimeWaitForAction = AddTime;
                    _Buff._Damage = power;
                    // Immune units still take the spike but are not slowed.
                    if (!infor.Properties.Immu) {
                        SlowPoint Buff = SortTargets[i].AddComponent<SlowPoint>();
                        Buff._TimeWaitForAction = AddTime;
                        Buff._SlowTime = 5;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Does not act on the target here. It stores non-building units that lie ahead of the zone so
    /// that Start can time their effects.
    /// </summary>
    protected override void ActionOnTargets(GameObject Target) {
        if (!Target.GetComponent<InforUnitBar>().Properties.Building) {
            var TargetPos = (Vector2)Target.transform.position;

            if (Check(TargetPos.x, transform.position.x)) {
                this.Target.Add(Target);
            }
        }
    }

    /// <summary>
    /// Spawns one ice piece every IceDis units, each Waittime later than the previous one. With
    /// Range 10 and IceDis 1, that gives 10 pieces at delays 0 to 0.9 s, and the zone is destroyed
    /// after 12.9 s.
    /// </summary>
    void Ice(bool IsLeft) {
        float i = 0;
        int IceNumber = MathP.Rounding(Range / IceDis);
        Destroy(gameObject, 1.29f * IceNumber);
        var pos = (Vector2)transform.position;
        float Ward = 0;
        if (!IsLeft) {
            // The sign of IceDis is flipped in place, so the field itself carries the direction
            // from here on.
            IceDis *= -1;
        }
        else Ward = 180;
        while (IceNumber > 0) {
            pos = new Vector2(pos.x + IceDis, pos.y);
            // The position, delay and rotation value are packed into one Vector4 because a
            // coroutine started by name takes a single argument.
            Vector4 IceInfo = new Vector4(pos.x, pos.y, i, Ward);
            StartCoroutine("InstantiateIce", IceInfo);
            i += Waittime;
            IceNumber--;
        }
    }

    System.Collections.IEnumerator InstantiateIce(Vector4 IceInfo) {
        yield return new WaitForSeconds(IceInfo.z);
        Quaternion iceqt = Quaternion.identity;
        // Writes the stored value straight into the quaternion's y component.
        iceqt.y = IceInfo.w;
        ObjectPoolManager.CreatePooled(_Ice, new Vector2(IceInfo.x, IceInfo.y), iceqt);
    }

    /// <summary>
    /// A PlayerBullet zone accepts only targets with a greater x. An EnemyBullet zone accepts only
    /// targets with a smaller x. Any other tag accepts none.
    /// </summary>
    bool Check(float Target, float Tran) {
        if (CompareTag("PlayerBullet")) {
            if (Target > Tran) {
                return true;
            }
        }
        else if (CompareTag("EnemyBullet")) {
            if (Target < Tran) {
                return true;
            }
        }
        return false;
    }

    private void SetHeroSetting(Transform Hero) {
        // The spike damage comes from the hero's current attack damage.
        power = Hero.GetComponent<UnitAttack>().damage;
    }
}
