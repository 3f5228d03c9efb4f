/*
 * Places a one-second zone two units in front of the hero and deals magic damage at twice the
 * hero's attack to each unit passed to OnDesBullet.
 */
using UnityEngine;

public class DemonZone : MonoBehaviour 
{
    #region Private member
    private int _damage;
    #endregion
    void SetHeroSetting(Transform hero)
    {
        _damage = hero.GetComponent<UnitAttack>().damage * 2;
        // Player bullets face right, so the zone goes to the hero's right.
        if(CompareTag("PlayerBullet"))
            transform.position = new Vector2(hero.position.x + 2.0f, hero.position.y); 
        else
            transform.position = new Vector2(hero.position.x - 2.0f, hero.position.y); 
        
        Destroy(gameObject, 1.0f);
    }
    
    void OnDesBullet(InforUnitBar info)
    {
        MathP.MagicDamage(_damage, info);
    }
}
