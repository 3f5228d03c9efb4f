/*
 * A pooled projectile that runs a timed sequence after SetUp: an appear phase, then a prepare
 * phase with "fly" set to 1, then flight with "fly" set to 2. The tag decides the side: player
 * bullets move -35 units per second on local x and are kept at a positive x scale, while enemy
 * bullets move +35 and are mirrored to a negative x scale. It returns to the pool on an
 * OnDesBullet or OnCollisionGround message, or 3 seconds after SetUp.
 */
using UnityEngine;

public class AirfencerBullet : MonoBehaviour
{
    public GameObject _Hit;
    public Animator _Ani;
    public AnimationClip _Appear;
    public AnimationClip _RepareFly;
    private Transform _tran;
    private int _damage;
    private bool _fly;

    private void AllowFly()
    {
        this._Ani.SetInteger("fly", 1);
        // Flight starts only after the prepare clip has played for its full length.
        Invoke("FlyNow", this._RepareFly.length);
    }

    private void FlyNow()
    {
        this._Ani.SetInteger("fly", 2);
        this._fly = true;
    }

    private void LifeTime()
    {
        ObjectPoolManager.DestroyPooled(gameObject);
    }

    private void OnCollisionGround()
    {
        ObjectPoolManager.DestroyPooled(gameObject);
    }

    private void OnDesBullet(InforUnitBar target)
    {
        ObjectPoolManager.CreatePooled(this._Hit, transform.position, transform.rotation);
        MathP.PhysicRangeDamage(this._damage, target, true, false);
        ObjectPoolManager.DestroyPooled(gameObject);
    }

    private void OnDisable()
    {
        // Clears pending invokes and the flight flag so a timer from an earlier use cannot fire
        // after the instance is reused from the pool.
        CancelInvoke();
        this._fly = false;
    }

    public void SetUp(int damage)
    {
        this._damage = damage;
        // Both timers count from SetUp: for example, a 0.5 s appear clip and a 0.4 s prepare clip
        // start flight at 0.9 s, while the 3 s lifetime runs regardless of these clips.
        Invoke("AllowFly", this._Appear.length);
        Invoke("LifeTime", 3f);
    }

    private void Start()
    {
        // This overwrites _Ani with the GameObject's Animator, so any value set in the inspector
        // is replaced once Start runs.
        this._Ani = GetComponent<Animator>();
        this._tran = transform;
    }

    private void Update()
    {
        if (CompareTag("PlayerBullet"))
        {
            if (this._fly)
            {
                // Translate moves in local space, so the direction of travel also depends on the
                // scale and rotation forced below.
                this._tran.Translate(new Vector2(-35f * Time.deltaTime, 0f));
            }
        }
        else if (CompareTag("EnemyBullet") && this._fly)
        {
            this._tran.Translate(new Vector2(35f * Time.deltaTime, 0f));
        }
        if (CompareTag("EnemyBullet"))
        {
            if (transform.localScale.x > 0f)
            {
                transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
            }
            // Enemy bullets with a z rotation below 40 degrees have z negated; eulerAngles reports
            // 0 to 360, so 20 becomes -20, which reads back as 340 and stops further flips.
            if (transform.rotation.eulerAngles.z < 40f)
            {
                transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, -transform.rotation.eulerAngles.z);
            }
        }
        else if (CompareTag("PlayerBullet"))
        {
            if (transform.localScale.x < 0f)
            {
                transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
            }
            // Player bullets with a z rotation above 40 degrees have z negated, for example 340
            // becomes -340, which reads back as 20.
            if (transform.rotation.eulerAngles.z > 40f)
            {
                transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, -transform.rotation.eulerAngles.z);
            }
        }
    }
}
