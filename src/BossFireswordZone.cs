/*
 * Places a fire field at the hero's position, facing away from the hero's side. Its flame sprites
 * fade in one after another. Units reported through OnDesBullet take magic damage every _fireDelay
 * seconds until they leave the trigger. The field returns itself to the pool after the last flame
 * has appeared and _lifeTime has passed.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossFireswordZone : MonoBehaviour {
    public GameObject[] _FireEffect;
    public float _AppearDelay;
    public float _AppearTime;
    public float _fireDelay;
    public float _lifeTime;

    private string _tag;
    private float _damage;
    /// <summary>
    /// Units standing in the fire; each unit appears at most once.
    /// </summary>
    private List<InforUnitBar> _enemyUnderFire = new List<InforUnitBar>();

    private void SetHeroSetting(Transform hero) {
        if (hero.CompareTag("Player")) {
            // This quaternion is a 180-degree turn about the y axis, which mirrors the field for
            // player heroes.
            transform.rotation = new Quaternion(0, 1, 0, 0);
        }
        else {
            transform.rotation = Quaternion.identity;
        }
        transform.position = hero.position;
        _damage = hero.GetComponent<UnitAttack>().damage;
        // Pooled instances are reused, so targets left from a previous cast are cleared first.
        _enemyUnderFire.Clear();
        StartCoroutine("EnableEffect");
        StartCoroutine("Attack");
    }

    System.Collections.IEnumerator Attack() {
        while (true) {
            foreach (var info in _enemyUnderFire) {
                // Each tick deals a third of the hero's damage to every unit in the list.
                MathP.MagicDamage(_damage / 3, info, true, false, true);
            }
            yield return new WaitForSeconds(_fireDelay);
        }
    }

    void OnDesBullet(InforUnitBar info) {
        if (!_enemyUnderFire.Contains(info)) {
            _enemyUnderFire.Add(info);
        }
    }

    void OnTriggerExit2D(Collider2D other) {
        var info = other.GetComponent<InforUnitBar>();
        if (info && _enemyUnderFire.Contains(info)) {
            _enemyUnderFire.Remove(info);
        }
    }

    /// <summary>
    /// Flame i starts after (i + 1) * _AppearDelay. With 3 flames and _AppearDelay 0.2, the last
    /// one starts at 0.6 s, and the field ends _lifeTime seconds after that.
    /// </summary>
    System.Collections.IEnumerator EnableEffect() {
        for(int i = 0;i< _FireEffect.Length; i++) {
            yield return new WaitForSeconds(_AppearDelay);
            StartCoroutine("FireAppear", i);
        }

        yield return new WaitForSeconds(_lifeTime);
        ObjectPoolManager.DestroyPooled(gameObject);
    }

    System.Collections.IEnumerator FireAppear(int id) {
        _FireEffect[id].SetActive(true);
        float _alpha = 0;
        var sprite = _FireEffect[id].GetComponent<SpriteRenderer>();
        sprite.color = new Color(1, 1, 1, 0);
        while (_alpha < 1) {
            sprite.color = new Color(1, 1, 1, _alpha);
            // At 2.5 per second, the alpha goes from 0 to 1 in about 0.4 s.
            _alpha += 2.5f * Time.deltaTime;
            yield return null;
        }
    }

    /// <summary>
    /// Hides every flame so that a reused instance starts invisible and EnableEffect can show them
    /// again one at a time.
    /// </summary>
    void OnDisable() {
        foreach(var x in _FireEffect) {
            x.SetActive(false);
        }
    }
}
