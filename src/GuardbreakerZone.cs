using UnityEngine;

/// <summary>
/// A hit knocks the unit up, slows it for 5 s and deals physical damage equal to the hero's attack.
/// </summary>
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
        // Returns to the pool after 0.5 s, whatever it has hit.
        ObjectPoolManager.DestroyPooled(gameObject,0.5f);
    }
    
    void OnDesBullet(InforUnitBar _t)
    {
        // Immune units and buildings take no effect and no damage.
        if (!_t.Properties.Immu && !_t.Properties.Building)
        {
            var tossEnemy = _t.gameObject.AddComponent<TossEnemyPoint>();
            tossEnemy.flyForce = -0.6f;
            tossEnemy.lifeTime = 3f;
            tossEnemy.dying = true;

            var slowP = _t.gameObject.AddComponent<SlowPoint>();
            slowP._Blue = false;
            slowP._TimeWaitForAction = 0;
            slowP._SlowTime = 5f;
            MathP.PhysicNearDamage(_damage, _t, true);

            // The effect is shown only when the unit has more than half the damage value in HP
            // left after the hit.
            if (_t.curHP > _damage / 2.0f)
            {
                var cloneEffect = ObjectPoolManager.CreatePooled(_Effect, _t.transform.position, Quaternion.identity);
                cloneEffect.transform.SetParent(_t.transform);
            }

        }
    }
}
