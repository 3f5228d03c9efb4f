/*
 * A frog projectile that poisons non-immune targets other than one named balistar. It spawns a
 * pooled effect on the target and replaces any existing Poisoned component with a new one. The new
 * component gets the bullet's lifeTime as its duration, the bullet's damage, the effect and a
 * green texture built in Start.
 */
using System;
using UnityEngine;

public class BluFrogBullet : StraightAhead
{
    public GameObject Effect;
    private Texture2D Colors;

    protected override void Des(InforUnitBar info)
    {
        if (!info.Properties.Immu && (info.name != "balistar"))
        {
            GameObject effect = ObjectPoolManager.CreatePooled(this.Effect, info.transform.position, Quaternion.identity);
            if (info.gameObject.GetComponent<Poisoned>())
            {
                Destroy(info.gameObject.GetComponent(typeof(Poisoned)));
            }
            Poisoned poisoned = info.gameObject.AddComponent<Poisoned>();
            poisoned.CoolDown(this.lifeTime);
            poisoned.Effect = effect;
            poisoned.damage = this.damage;
            poisoned.healthT = this.Colors;
        }
    }

    private void Start()
    {
        this.Colors = ColorController.CreateColorTexture(Color.green);
    }
}
