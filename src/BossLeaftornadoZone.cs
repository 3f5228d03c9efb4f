/*
 * Moves a hero in a scripted dash. The hero flies out to three points ahead in turn, returning to
 * a spot just behind its start after each one. The zone travels with the hero and deals physical
 * damage to units it reports through OnDesBullet. SetHeroSetting computes the points and caches
 * the clip lengths and components. AniminationNow runs the sequence and sets the shared _flying
 * and _targetMove fields that Update follows.
 */
using UnityEngine;
using System.Collections;

public class BossLeaftornadoZone : MonoBehaviour {
    public GameObject _Hit;
    public AnimationClip _Phong;
    public AnimationClip _Phanh;
    public AnimationClip _Cuoi;
    public float _FlyPos1;
    public float _FlyPos2;
    public float _FlyPos3;
    public float _MoveSpeed;

    private Animator _Animator;
    private float _PhongLength;
    private float _PhanhLength;
    private AIMove _AIMove;
    private SpriteMelee _SpriteMelee;
    private Vector2 _plyPos1;
    private Vector2 _plyPos2;
    private Vector2 _plyPos3;
    private Transform _hero;
    private Transform _zone;
    private Vector2 _targetMove;
    private Vector2 _oldPos;
    private bool _flying;
    private float _damage;
    private InforUnitBar _info;
    /// <summary>
    /// Distance behind the starting x that each return leg aims for.
    /// </summary>
    private float _addOld = 0.7f;

    private void SetHeroSetting(Transform hero) {
        _hero = hero;
        _oldPos = hero.position;
        if (hero.CompareTag("Player")) {
            // Player heroes fly toward +x and enemy heroes toward -x. For a player at x 2 with
            // _FlyPos1 3, the first point is x 5 and the return spot is x 1.3.
            _plyPos1 = new Vector2(hero.position.x + _FlyPos1, hero.position.y);
            _plyPos2 = new Vector2(hero.position.x + _FlyPos2, hero.position.y);
            _plyPos3 = new Vector2(hero.position.x + _FlyPos3, hero.position.y);
            _oldPos.x -= _addOld;
        }
        else {
            _plyPos1 = new Vector2(hero.position.x - _FlyPos1, hero.position.y);
            _plyPos2 = new Vector2(hero.position.x - _FlyPos2, hero.position.y);
            _plyPos3 = new Vector2(hero.position.x - _FlyPos3, hero.position.y);
            _oldPos.x += _addOld;
        }
        _PhongLength = _Phong.length;
        _PhanhLength = _Phanh.length;
        _Animator = hero.GetComponentInChildren<Animator>();
        _AIMove = hero.GetComponent<AIMove>();
        _SpriteMelee = _Animator.GetComponent<SpriteMelee>();
        _zone = transform;
        // Half of the hero's attack damage is dealt per hit.
        _damage = hero.GetComponent<UnitAttack>().damage * 0.5f;
        _info = hero.GetComponent<InforUnitBar>();
        StartCoroutine("AniminationNow");
    }

    IEnumerator AniminationNow() {
        // _Stun and _stopFire are raised as counters rather than set as flags, and they are
        // lowered by the same amount at the end, so other effects holding them stay intact.
        _info._Visible = false;
        _AIMove._Stun += 1;
        _SpriteMelee._stopFire += 1;

        _targetMove = _plyPos1;
        _flying = true;
        // Each flying leg lasts the _Phong clip's length. If the leg ends before the point is
        // reached, the hero stops short.
        yield return new WaitForSeconds(_PhongLength);

        _flying = false;
        // The hero turns around during the _Phanh pause. Every +180 turn is later undone by a -180
        // turn, so the hero ends facing the way it started.
        _hero.Rotate(0, 180, 0);
        yield return new WaitForSeconds(_PhanhLength);

        _targetMove = _oldPos;
        // The skill values 6 to 16 step the animator through one state per phase, in this exact
        // order.
        _Animator.SetInteger("skill", 6);
        _flying = true;
        yield return new WaitForSeconds(_PhongLength);

        _flying = false;
        _hero.Rotate(0, -180, 0);
        _Animator.SetInteger("skill", 7);
        yield return new WaitForSeconds(_PhanhLength);

        _targetMove = _plyPos2;
        _flying = true;
        _Animator.SetInteger("skill", 8);
        yield return new WaitForSeconds(_PhongLength);

        _flying = false;
        _hero.Rotate(0, 180, 0);
        _Animator.SetInteger("skill", 9);
        yield return new WaitForSeconds(_PhanhLength);

        _targetMove = _oldPos;
        _flying = true;
        _Animator.SetInteger("skill", 10);
        yield return new WaitForSeconds(_PhongLength);

        _hero.Rotate(0, -180, 0);
        _flying = false;
        _Animator.SetInteger("skill", 11);
        yield return new WaitForSeconds(_PhanhLength);

        _targetMove = _plyPos3;
        _flying = true;
        _Animator.SetInteger("skill", 12);
        yield return new WaitForSeconds(_PhongLength);

        _hero.Rotate(0, 180, 0);
        _flying = false;
        _Animator.SetInteger("skill", 13);
        yield return new WaitForSeconds(_PhanhLength);

        _targetMove = _oldPos;
        _flying = true;
        _Animator.SetInteger("skill", 14);
        yield return new WaitForSeconds(_PhongLength);

        _hero.Rotate(0, -180, 0);
        _flying = false;
        _Animator.SetInteger("skill", 15);
        // The last pause uses the _Cuoi clip. The whole sequence takes 6 _Phong lengths, 5 _Phanh
        // lengths and one _Cuoi length.
        yield return new WaitForSeconds(_Cuoi.length);

        _Animator.SetInteger("skill", 16);
        _AIMove._Stun -= 1;
        _SpriteMelee._stopFire -= 1;
        _info._Visible = true;

        // Releases the hero's hidden, stunned and no-fire states before the zone returns to the
        // pool.
        ObjectPoolManager.DestroyPooled(gameObject);
    }

    void Update() {
        if (_flying) {
            // MoveTowards never overshoots, and moving the zone with the hero keeps its trigger on
            // the hero.
            var movecall = Vector3.MoveTowards(_hero.position, _targetMove, _MoveSpeed * Time.deltaTime);
            _zone.position = movecall;
            _hero.position = movecall;
        }
        
    }

    void OnDesBullet(InforUnitBar other) {
        ObjectPoolManager.CreatePooled(_Hit, other.transform.position, _hero.rotation);
        if (other.Properties.Ranger) {
            // Ranger units take double, so with attack damage 100 a ranger takes 100 and others
            // take 50.
            MathP.PhysicNearDamage(_damage * 2, other, true, false);
        }
        else {
            MathP.PhysicNearDamage(_damage, other, true, false);
        }
    }
}
