/*
 * A cannon ball with ground height 1.7 that explodes on the ground. SetupTower aims it at the
 * enemy of the tower point's first child and fires it.
 */
using UnityEngine;

public class CannonBall : arrows
{
    protected override void Awake()
    {
        groundPosY = 1.7f;
        exPosOnGround = true;
        base.Awake();
    }

    void SetupTower(TowerFallPoint info)
    {
        damage = 9999;//hack chút để nó huỷ chính nó
        print("chưa set damage");
        targetPos = info.transform.GetChild(0).GetComponent<BaseAttack>().enemy.position;
        FlightNow();
    }
}
