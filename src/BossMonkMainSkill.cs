/*
 * Fires a special projectile from the unit as its main skill, unless the unit is in the shop. The
 * bullet takes its side's tag, two-thirds of the damage cached at Start, and one of two explosion
 * prefabs.
 */
using UnityEngine;

public class BossMonkMainSkill : MonoBehaviour {
    public AIMove _AIMove;
    public UnitAttack _UnitAttack;
    public GameObject _Bullet;
    public GameObject[] _Exps;

    private int _damage;

    private void Start() {
        // Damage is read once here, so later changes to UnitAttack.damage do not affect the skill.
        _damage = _UnitAttack.damage;
    }

    public void FireSkill() {
        if (!_AIMove._InShop) {
            var bullet = ObjectPoolManager.CreatePooled(_Bullet, _UnitAttack.transform.position, _UnitAttack.transform.rotation);
            // Appending "Bullet" to the unit's tag marks which side the shot belongs to, for
            // example "Enemy" becomes "EnemyBullet".
            bullet.tag = _UnitAttack.tag + "Bullet";

            StraightAhead move = bullet.GetComponent<StraightAhead>();
            move.lifeTime = 999;
            // Damage 90 gives a bullet damage of 60.
            move.damage = MathP.Rounding(_damage / 1.5f);
            // With integer arguments the upper bound is excluded, so only _Exps[0] or _Exps[1] is
            // ever chosen.
            move.Exp = _Exps[Random.Range(0, 2)];
            move.Flight();
        }
    }
}
