/*
 * A rock dropped on an enemy. Active waits 0.5 s, then turns the rock from a bullet into a side
 * unit by switching its tag and layer to match its side. It also adds an immune tower-type
 * InforUnitBar with armor 50 and HP of 80 + 5 × level, so level 4 gives 100, and marks it as
 * pooled. OnDesBullet deals magic _Damage to the unit it hits.
 */
using UnityEngine;
using System.Collections;

public class DruidRock : MonoBehaviour {
    public GameObject _Exp;
    public BoxCollider2D _Collider;

    public float _Damage;
    public int _Level;

    public void Active()
    {
        StartCoroutine("Disable");
    }

    IEnumerator Disable()
    {
        yield return new WaitForSeconds(0.5f);

        // "PlayerBullet" becomes a Player unit on layer 8, and any other tag becomes an Enemy unit
        // on layer 9.
        if (CompareTag("PlayerBullet"))
        {
            tag = "Player";
            gameObject.layer = 8;
        }
        else
        {
            tag = "Enemy";
            gameObject.layer = 9;
        }

        // This component is added anew on each activation, and DruidSkill removes it when the rock
        // is reused from the pool.
        InforUnitBar info = gameObject.AddComponent<InforUnitBar>();
        info._DeadEffect = _Exp;
        info._PositionY = 1.153f;
        info.type = InforUnitBar.Type.Tower;
        info.Properties = new Unit();
        info.Properties.Immu = true;
        info.armor = 50;
        info.maxHP = 80 + 5 * _Level;
        info._IsPool = true;
    }

    public void OnDesBullet(InforUnitBar health)
    {
        MathP.MagicDamage(_Damage, health, false, true, true);
    }
}
