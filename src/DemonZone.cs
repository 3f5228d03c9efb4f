using UnityEngine;

/// <summary>
/// Hero projectile that deals magic damage equal to twice the hero's attack to whatever it hits.
/// </summary>
public class DemonZone : MonoBehaviour 
{
    #region Private member
    private int _damage;
    #endregion
    void SetHeroSetting(Transform setting)
    {
        _damage = setting.GetComponent<UnitAttack>().damage * 2;
        // Spawns 2 units ahead of the hero on its facing side and is destroyed after 1 s.
        if(CompareTag("PlayerBullet"))
            transform.position = new Vector2(setting.position.x + 2.0f, setting.position.y); 
        else
            transform.position = new Vector2(setting.position.x - 2.0f, setting.position.y); 
        
        Destroy(gameObject, 1.0f);
    }
    
    void OnDesBullet(InforUnitBar info)
    {
        MathP.MagicDamage(_damage, info);
    }
}
