/*
 * Health pickup: when a unit with AIMove enters, it fills that unit's HP to full, plays the open
 * animation, turns off its collider so it triggers once, and returns to the pool after the clip's
 * length.
 */
using UnityEngine;

public class Meat : GiftOpen
{
    public AnimationClip _DesMeat;
    public Animator _Animator;

    protected virtual void OnTriggerEnter2D(Collider2D other)
    {
        if(other.GetComponent<AIMove>())
        {
            InforUnitBar Info = other.GetComponent<InforUnitBar>();
            // Cộng đủ máu cho Unit
            if(Info.curHP < Info.maxHP)
            {
                // The missing HP is taken before the refill: at 40 of 100 HP, plus is 60, the
                // clamp sets HP to 100, and the bar is refreshed with -60.
                int plus = Info.maxHP - Info.curHP;
                Info.curHP += 99999;
                Info.curHP = Mathf.Clamp(Info.curHP, 0, Info.maxHP);
                Info.RefrestHealthBar(-plus);
            }

            _Animator.SetBool("oho", true);
            GetComponent<Collider2D>().enabled = false;
            Invoke("DesMeat", _DesMeat.length);
        }
    }

    void DesMeat()
    {
        ObjectPoolManager.DestroyPooled(gameObject);
    }
}
