/*
 * Makes each spawned rock a bullet of the caster's side, with half the zone's power as its damage.
 */
using UnityEngine;

public class CreateRock : CreateItemRandomZone
{
    protected override void Awake()
    {
        // Set before base.Awake runs.
        PoolIns = true;
        base.Awake();
    }

    protected override void SetItemInfo(GameObject item)
    {
        if (targetTag == "Player")
            item.tag = "EnemyBullet";
        else
            item.tag = "PlayerBullet";

        item.GetComponent<Rock>().Damage = power * 0.5f;
    }
}
