/*
 * Freezes every non-building, non-immune unit on the opposing side for 10 seconds. CashSkill scans
 * the scene, gives each unit an effect, a material change, stun and no-fire counters and an
 * animation change, and records the unit. OnDisable undoes all of this for each recorded unit that
 * still exists. That makes any disable, including the return to the pool, the point where the
 * effect ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossVenomZone : MonoBehaviour {
    public GameObject _Effect;
    public Material _TargetEffect;
    public Material _Normal;

    private string _targetTag;
    private List<InforUnitBar> _targets = new List<InforUnitBar>();

    private void SetHeroSetting(Transform hero) {
        if (hero.CompareTag("Player")) {
            _targetTag = "Enemy";
        } else {
            _targetTag = "Player";
        }

        StartCoroutine("CashSkill");
    }

    IEnumerator CashSkill() {
        // Every InforUnitBar in the scene is checked, not only those within some range.
        var enemys = FindObjectsOfType<InforUnitBar>();
        foreach (var _info in enemys) {
            if (!_info.Properties.Building && !_info.Properties.Immu && _info.CompareTag(_targetTag)) {
                ObjectPoolManager.CreatePooled(_Effect, _info.transform.position, _info.transform.rotation);
                SpriteMelee _spriteMelee = _info.GetComponentInChildren<SpriteMelee>();
                AIMove _moveControl = _info.GetComponent<AIMove>();
                SpriteRenderer _spriteRenderer = _info.GetComponentInChildren<SpriteRenderer>();
                _spriteRenderer.material = _TargetEffect;
                // Counters are incremented so that OnDisable can decrement them without disturbing
                // stuns from other sources.
                _moveControl._Stun += 1;
                _spriteMelee._stopFire += 1;
                _spriteMelee.ChangeAnimination(1);

                _targets.Add(_info);
            }
        }
        yield return new WaitForSeconds(10);

        ObjectPoolManager.DestroyPooled(gameObject);
    }

    void OnDisable() {
        foreach (var _info in _targets) {
            // Units destroyed during the 10 seconds compare as null here and are skipped.
            if (_info) {
                SpriteMelee _spriteMelee = _info.GetComponentInChildren<SpriteMelee>();
                AIMove _moveControl = _info.GetComponent<AIMove>();
                SpriteRenderer _spriteRenderer = _info.GetComponentInChildren<SpriteRenderer>();
                _spriteRenderer.material = _Normal;
                _moveControl._Stun -= 1;
                _spriteMelee._stopFire -= 1;
                _spriteMelee.ChangeAnimination(-1);
            }
        }
        // Clearing the list keeps a reused instance from restoring units from an earlier cast.
        _targets.Clear();
    }
}
