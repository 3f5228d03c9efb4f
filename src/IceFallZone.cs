/*
 * Ice projectile spawner. Each spawned bullet belongs to the caster's side and gets the skill's
 * durationSpeed added to its forwardBu seting list.
 */
using UnityEngine;

public class IceFallZone : CreateItemRandomZone
{
    #region Private member
    private float _timeStop;
    #endregion

    protected override void Start()
    {
        PoolIns = true;
        arange = 5f;
        base.Start();
        Initialize();
        if(CompareTag("EnemyZone")){
            // Enemy zones shift the spawn origin seven units right; all others shift it seven
            // units left.
            tranPos = new Vector2(tranPos.x + 7.0f, tranPos.y);
        }else{
            tranPos = new Vector2(tranPos.x - 7.0f, tranPos.y);
        }
    }

    protected override void SetItemInfo(GameObject item)
    {
        var seting = item.GetComponent<forwardBu>();
        seting.seting.Add(_timeStop);
        if (targetTag == "Player")
            item.tag = "EnemyBullet";
        else
            item.tag = "PlayerBullet";
    }
    protected override void SetSetting()
    {
        base.SetSetting();
        _timeStop = setting.durationSpeed;
    }
}
