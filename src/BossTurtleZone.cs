/*
 * Fires a volley of cannon bullets from the hero's cast position at random ground points up to 15
 * units ahead of the hero's side. One bullet is fired every 0.1 seconds, then the zone destroys
 * itself.
 */
using UnityEngine;
using System.Collections;

public class BossTurtleZone : MonoBehaviour {
    public int _MaxBullet = 10;
    public GameObject _Bullet;

    private int _damage;
    private Vector2 _heroPos;
    private float _maxFar = 15;

    private void SetHeroSetting(Transform hero) {
        if (hero.tag == "Enemy") {
            // Enemy heroes aim toward -x, so the target range becomes hero x to hero x - 15.
            _maxFar *= -1;
        }
        _damage = hero.GetComponent<UnitAttack>().damage;
        _heroPos = hero.position;
        StartCoroutine(CreateBullet());
    }
    IEnumerator CreateBullet() {
        // The counter is decremented before each shot and the loop stops at 1, so the default of
        // 10 fires 9 bullets.
        while (_MaxBullet > 1) {
            _MaxBullet -= 1;
            yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.1f));
            // Every bullet starts from the position saved at cast time, not from the hero's
            // current position.
            var settings = ObjectPoolManager.CreatePooled(_Bullet, _heroPos, Quaternion.identity).GetComponent<CannonBullet>();
            settings.tag = tag;
            settings.lifeTime = 5;
            settings.damage = _damage;
            // Targets land at height 0.7 at a random x between the hero and the far limit.
            settings.targetPos = new Vector2(Random.Range(_heroPos.x, _heroPos.x + _maxFar), 0.7f);
            settings.isPool = true;
            settings._HitGroundOnly = true;
            settings.FlightNow();
        }
        Destroy(gameObject);
    }
}
