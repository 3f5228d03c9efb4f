/*
 * Darkens the background for the zone's life and gives each spawned Lighting the zone's power as
 * damage and the opposite side as its target.
 */
using UnityEngine;

public class LightingBoldZone : CreateItemRandomZone
{
    #region Private member
    private Ground _bg;
    #endregion

    protected override void Start()
    {
        base.Start();
        _bg = GameObject.Find("BG").GetComponent<Ground>();
        _bg.BGStartDark();
    }

    protected override void DeadNow()
    {
        // Undoes the BGStartDark call made in Start.
        _bg.BGEndDark();
        base.DeadNow();
    }

    protected override void SetItemInfo(GameObject item)
    {
        var lighting = item.GetComponent<Lighting>();
        lighting.Damage = power;
        if(CompareTag("EnemyZone"))
        {
            lighting.targetTag = "Player";
        }
        else
        {
            lighting.targetTag = "Enemy";
        }
    }
}
