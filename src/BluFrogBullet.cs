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

    protected override void Des(InforUnitBar InforUnitBar)
    {
        InforUnitBar bar = InforUnitBar;
        if (!bar.Properties.Immu && (bar.name != "balistar"))
        {
            GameObject obj2 = ObjectPoolManager.CreatePooled(this.Effect, (InforUnitBar).transform.position, Quaternion.identity);
            if ((InforUnitBar).gameObject.GetComponent<Poisoned>())
            {
                UnityEngine.Object.Destroy((InforUnitBar).gameObject.GetComponent(typeof(Poisoned)));
            }
            Poisoned component = (InforUnitBar).gameObject.AddComponent<Poisoned>();
            component.CoolDown(this.lifeTime);
            component.Effect = obj2;
            component.damage = this.damage;
            component.healthT = this.Colors;
        }
    }

    private void Start()
    {
        this.Colors = ColorController.CreateColorTexture(Color.green);
    }
}
