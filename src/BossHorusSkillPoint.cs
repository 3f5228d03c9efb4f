/*
 * For 5 seconds, subtracts 999 from the unit's armour, magic resistance and damage buffs and shows
 * a pooled effect attached to it. When this component is destroyed, the effect goes back to the
 * pool and the 999 is added back to each buff.
 */
using UnityEngine;

public class BossHorusSkillPoint : MonoBehaviour {
    public GameObject _Effect;
    InforUnitBar info;
    UnitAttack atk;
    GameObject _effect;

    // Use this for initialization
    void Start()
    {
        info = GetComponent<InforUnitBar>();
        _effect = ObjectPoolManager.CreatePooled(_Effect, transform.position, transform.rotation);
        _effect.transform.SetParent(transform);
        info._BuffArmor -= 999;
        info._BuffMagicRes -= 999;
        atk = GetComponent<UnitAttack>();
        atk._BuffDamage -= 999;
        Destroy(this,5f);
    }

    void OnDestroy()
    {
        ObjectPoolManager.DestroyPooled(_effect);
        info._BuffArmor += 999;
        info._BuffMagicRes += 999;
        atk._BuffDamage += 999;
    }
}
