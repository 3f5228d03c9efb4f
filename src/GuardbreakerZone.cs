/*
 * A short-lived hit zone that returns to the pool after half a second. Each unit passed to
 * OnDesBullet that is neither immune nor a building is tossed, slowed for five seconds and takes
 * physical damage equal to the hero's attack.
 */
using UnityEngine;

public class GuardbreakerZone : MonoBehaviour
{
    #region Pubilc member
    public GameObject _Effect;
    #endregion
    #region Private member
    private int _damage;
    #endregion
    void SetHeroSetting(Transform hero)
    {
        _damage = hero.GetComponent<UnitAttack>().damage;
        ObjectPoolManager.DestroyPooled(gameObject,0.5f);
    }
    
    void OnDesBullet(InforUnitBar info)
    {
        if (!info.Properties.Immu && !info.Properties.Building)
        {
            var tossEnemy = info.gameObject.AddComponent<TossEnemyPoint>();
            tossEnemy.flyForce = -0.6f;
            tossEnemy.lifeTime = 3f;
            tossEnemy.dying = true;

            var slowP = info.gameObject.AddComponent<SlowPoint>();
            slowP._Blue = false;
            slowP._TimeWaitForAction = 0;
            slowP._SlowTime = 5f;
            MathP.PhysicNearDamage(_damage, info, true);

            // The effect appears only when the unit still has more than half the damage in HP
            // after the hit: with 40 damage, above 20.
            if (info.curHP > _damage / 2.0f)
            {
                var cloneEffect = ObjectPoolManager.CreatePooled(_Effect, info.transform.position, Quaternion.identity);
                cloneEffect.transform.SetParent(info.transform);
            }

        }
    }
}
