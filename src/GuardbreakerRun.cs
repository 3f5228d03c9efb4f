/*
 * Charge behaviour for a unit. Start raises the mover's speed and plays the run animation, then
 * each physics step raycasts ahead until something in range is hit. On that hit it plays the stop
 * animation, removes the speed buff, turns on the trigger collider and destroys itself 0.7 s
 * later, and OnDestroy sets the final animation state. While the collider is on, opposing units
 * that are neither immune nor buildings are tossed, lifted, maybe stunned, and damaged.
 */
using UnityEngine;

public class GuardbreakerRun : MonoBehaviour
{
    public InforUnitBar _Info;
    public CircleCollider2D _Collider;
    public UnitAttack _UnitAttack;
    public Transform _Transform;
    public AIMove _AIMove;
    public float _BuffSpeed;
    public Animator _Animator;
    public GameObject _StunItem;

    private RaycastHit2D hit;
    private float _realArrange;
    private bool _First = true;

    void Start()
    {
        // The charge detects targets 0.5 beyond the mover's base range.
        _realArrange = _AIMove.OriginArange + 0.5f;
        // In the shop neither the speed buff nor the run animation starts.
        if(!_AIMove._InShop)
        {
            _AIMove.BuffSpeed (_BuffSpeed);
            _Animator.SetInteger("skillrun", 1);
        }
    }

    void FixedUpdate()
    {
        // _First makes the hit branch run only once, so the buff is taken off only once.
        if(_First)
        {
            Vector3 vec = new Vector3(_Transform.position.x, 1.3f, _Transform.position.z);
            if(_Transform.CompareTag("Player"))
            {
                hit = Physics2D.Raycast(vec, Vector2.right, _realArrange, _AIMove.mask);
            }
            else
            {
                hit = Physics2D.Raycast(vec, -Vector2.right, _realArrange, _AIMove.mask);
            }
            if(hit.transform)
            {
                _Animator.SetInteger("skillrun", 2);
                // Applying the negative of the same value undoes the buff added in Start.
                _AIMove.BuffSpeed(-_BuffSpeed);
                _First = false; 
                _Collider.enabled = true;
                // The object this component is on is destroyed after 0.7 s, which is how long the
                // collider can strike.
                Destroy(gameObject, 0.7f);
            }
        }
    }

    void OnDestroy()
    {
        _Animator.SetInteger("skillrun", 3);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // && binds tighter than ||, so this reads as player-versus-enemy or enemy-versus-player.
        if(_Transform.CompareTag("Player") && other.CompareTag("Enemy") 
        ||_Transform.CompareTag("Enemy") && other.CompareTag("Player") )
        {
            if(other.GetComponent<InforUnitBar>())
            {
                InforUnitBar info = other.GetComponent<InforUnitBar>();
                if(!info.Properties.Immu && !info.Properties.Building)
                {
                    TossEnemyPoint toss = other.gameObject.AddComponent<TossEnemyPoint>();
                    toss.flyForce = -0.072f;
                    toss.lifeTime = 3f;
                    toss.dying = true;

                    // The lift component is added only when the target has none, while a toss is
                    // added on every entry.
                    if(!other.GetComponent<EarthSpikeHornPoint>())
                    {
                        EarthSpikeHornPoint CrashP = other.gameObject.AddComponent<EarthSpikeHornPoint>();
                        CrashP.UpDownTime = 0.1f;
                        CrashP._TimeWaitForAction = 0;
                        CrashP.MaxHeight = 1f;
                    }
                    
                    // Nếu mục tiêu có máu lớn hơn nửa sát thương của kỹ năng thì stun
                    if(info.curHP > _UnitAttack.damage / 2f)
                    {
                        GameObject Stun = ObjectPoolManager.CreatePooled(_StunItem, other.transform.position, other.transform.rotation);
                        Stun.GetComponent<MeleeSkill>().Setup(_Info, info, _UnitAttack);
                    }

                    // Damage comes after the stun check, so the stun decision uses the HP from
                    // before this hit.
                    MathP.PhysicNearDamage(_UnitAttack.damage, info, true);
                }
            }
        }
    }
}
