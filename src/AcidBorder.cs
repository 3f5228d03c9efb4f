/*
 * Poisons ground units of _TargetTag that enter the zone. Each gets a pooled animated effect and a
 * Poisoned component carrying this zone's damage and a green bar texture. When a unit leaves the
 * zone, or the zone is destroyed, each Poisoned starts its CoolDown with the zone's lifeTime.
 */
using UnityEngine;
using System.Collections.Generic;

public class AcidBorder : BasicBullet
{
    public string _TargetTag;
    public GameObject Effect;
    List<Poisoned> poisons = new List<Poisoned>();

    private Texture2D Health;

    void Start()
    {
        Health = ColorController.CreateColorTexture(Color.green);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponentInChildren<AIMove>())
        {
            InforUnitBar info = other.GetComponent<InforUnitBar>();
            // Akaran units, towers, immune units and flying units are never poisoned.
            if (other.CompareTag(_TargetTag) && info.type != InforUnitBar.Type.Akaran && info.type != InforUnitBar.Type.Tower && !info.Properties.Immu && !info.Properties.Fly)
            {
                GameObject p_Effect = ObjectPoolManager.CreatePooled(Effect, other.transform.position, Quaternion.identity);
                p_Effect.GetComponent<Animator>().enabled = true;
                Poisoned po = other.gameObject.AddComponent<Poisoned>();
                po.Effect = p_Effect;
                po.damage = damage;
                po.healthT = Health;
                poisons.Add(po);
            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        foreach (Poisoned po in poisons)
        {
            if (po && other.gameObject == po.gameObject)
            {
                po.CoolDown(lifeTime);
                poisons.Remove(po);
                // The loop must stop right after Remove, because changing the list breaks the
                // running foreach.
                break;
            }
        }
    }

    void OnDestroy()
    {
        foreach (Poisoned po in poisons)
        {
            if (po)
            {
                po.CoolDown(lifeTime);
            }
        }
    }
}
