/*
 * Launches spawned fire shots at a 45° tilt from a point seven units beside the zone. The point
 * lies to the left when enemies are hit and is mirrored to the right otherwise; each shot carries
 * the skill's power as damage and the side it hits.
 */
using UnityEngine;

public class FireFromAboveZone : CreateItemRandomZone
{
    #region Private member
    private float damage;
    #endregion

    protected override void Start()
    {
        PoolIns = true;
        Quaternion rotation = Quaternion.identity;
        base.Start();

        if (targetTag == "Enemy")
        {
            rotation.eulerAngles = new Vector3(0, 0, -45);
            tranPos = new Vector2(tranPos.x - 7.0f, tranPos.y);
        }
        else
        {
            rotation.eulerAngles = new Vector3(0, 180f, -45);
            tranPos = new Vector2(tranPos.x + 7.0f, tranPos.y);
        }

        _itemRotation = rotation;

        Initialize();
    }

    protected override void SetItemInfo(GameObject item)
    {
        base.SetItemInfo(item);
        var fireMagic = item.GetComponent<FireMagic>();
        fireMagic.damage = MathP.Rounding(damage);
        fireMagic._TargetTag = targetTag;
    }
    protected override void SetSetting()
    {
        base.SetSetting();
        // Kept as a float and rounded for each item in SetItemInfo.
        damage = setting.power;
    }
    
}
