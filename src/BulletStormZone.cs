/*
 * Fires three streams of swirling bullets from three spawn points at the hero's position. The
 * streams fire together every _Delay seconds for _MaxBullet rounds, then the zone destroys itself.
 * Each bullet takes the zone's tag and 35 percent of the hero's damage.
 */
using UnityEngine;
using System.Collections;

public class BulletStormZone : MonoBehaviour {
    public GameObject _Bullet;
    public Transform[] _Pos;
    public int _MaxBullet = 10;
    public float _Delay = 0.05f;

    private Vector2 _pos1;
    private Vector2 _pos2;
    private Vector2 _pos3;
    private float _damage;

    void SetHeroSetting(Transform tran) {
        // Damage 100 gives 35 per bullet.
        _damage = tran.GetComponent<UnitAttack>().damage * 0.35f;
        transform.position = tran.position;
        transform.rotation = tran.rotation;
        // The spawn points are read after the zone is moved and turned to the hero, and are then
        // fixed for the whole storm. _Pos needs at least three entries.
        _pos1 = _Pos[0].position;
        _pos2 = _Pos[1].position;
        _pos3 = _Pos[2].position;
        StartCoroutine("SpawnBullet");
    }

    IEnumerator SpawnBullet() {
        while (_MaxBullet > 0) {
            yield return new WaitForSeconds(_Delay);
            // With the defaults of 10 rounds and 0.05 s, the storm fires 30 bullets over 0.5 s.
            _MaxBullet -= 1;

            //Di Top
            var bullet = ObjectPoolManager.CreatePooled(_Bullet, _pos1, Quaternion.identity);
            bullet.tag = tag;
            bullet.GetComponent<BulletSwirl>().Enable(_damage, true);

            bullet = ObjectPoolManager.CreatePooled(_Bullet, _pos2, Quaternion.identity);
            bullet.tag = tag;
            bullet.GetComponent<BulletSwirl>().Enable(_damage, true);

            //Di Bot
            bullet = ObjectPoolManager.CreatePooled(_Bullet, _pos3, Quaternion.identity);
            bullet.tag = tag;
            // The third bullet gets false where the other two get true.
            bullet.GetComponent<BulletSwirl>().Enable(_damage, false);
        }

        Destroy(gameObject);
    }
}
