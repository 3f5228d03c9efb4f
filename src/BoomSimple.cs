/*
 * An explosion that collects units with the target tag as they enter its trigger, then damages
 * each of them once at a set fraction of its life. Enable clears the list and starts the timeline,
 * so the target tag, damage and life must be set before it is called. _Magic chooses magic or
 * ranged physical damage, and units that enter after the damage moment are not hurt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoomSimple : MonoBehaviour
{
    public AudioClip _Sound;
    public int _PercentToDamage = 33;
    public bool _Magic = true;
    [HideInInspector]
    public List<InforUnitBar> infos = new List<InforUnitBar>();

    private IEnumerator DestroyBoom()
    {
        // With Boom's 1.517 s life and 33%, damage lands at 0.50 s, the list clears 0.76 s later,
        // and the pooled object is removed after the remaining 0.26 s, for the full 1.517 s.
        yield return new WaitForSeconds((this._LifeTime / 100f) * this._PercentToDamage);
        foreach (InforUnitBar info in this.infos)
        {
            // Skips units that have been destroyed since they entered the trigger.
            if (info)
            {
                if (this._Magic)
                {
                    MathP.MagicDamage(this._Damage, info, true, true, false);
                }
                else
                {
                    MathP.PhysicRangeDamage(this._Damage, info, true, true);
                }
            }
        }
        yield return new WaitForSeconds(this._LifeTime / 2f);
        this.infos.Clear();
        float life = (this._LifeTime - ((this._LifeTime / 100f) * this._PercentToDamage)) - (this._LifeTime / 2f);
        ObjectPoolManager.DestroyPooled(gameObject, life);
    }

    public void Enable()
    {
        if (this._Sound)
        {
            Camera.main.GetComponent<SoundControl>().PlayOneSound(this._Sound);
        }
        this.infos.Clear();
        StartCoroutine("DestroyBoom");
    }

    protected virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<InforUnitBar>() && other.tag == this._TargetTag)
        {
            this.infos.Add(other.GetComponent<InforUnitBar>());
        }
    }

    public string _TargetTag { get; set; }

    public float _Damage { get; set; }

    public float _LifeTime { get; set; }
}
