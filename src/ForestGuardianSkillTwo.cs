/*
 * Spawns pooled dart bullets into a table of slots around the unit, both on a repeating timer and
 * in bursts when the skill fires. CreateDarts takes the first slot whose _SlotStatus is false,
 * marks it taken and hands that slot and this skill to the bullet, while _curDarts counts darts
 * and stops creation once it reaches the slot count. FixedUpdate raycasts forward each physics
 * step, stores the hit in _Enemy, and starts the skill when it is not delayed and the mover has an
 * enemy.
 */
using UnityEngine;

public class ForestGuardianSkillTwo : UnitSkill
{
    public Transform _Enemy{ get; set;}

    public GameObject _Darts;
    public float _DelayCreate = 2f;

    public Darts[] _darts = new Darts[3];
    public int _curDarts{ get; set;}

    private Transform _transform;
    private RaycastHit2D hit;
    private float _bulletRange;
    private Quaternion _dartsRo = Quaternion.identity;

    protected override void Start()
    {
        base.Start();
        _transform = transform;
        // The ray reaches twice the mover's base range.
        _bulletRange = _AIMove.OriginArange * 2;
        // The first call runs at once, then one runs every _DelayCreate seconds; the interval is
        // read only here, so changing it later has no effect.
        InvokeRepeating("CreateDarts", 0, _DelayCreate);
    }

    private void CreateDarts ()
    {
        string bullTag = string.Empty;
		if(CompareTag("Player"))
		{
			bullTag = "PlayerBullet";
			// Player darts get 180 written straight into the quaternion's y component rather than
			// through an Euler angle.
			_dartsRo.y = 180;
		}
		else
		{
			bullTag = "EnemyBullet";
		}

        // Once _curDarts reaches the slot count, no dart is spawned.
        if( _curDarts < _darts.Length )
        {
            _curDarts++;

            Vector3 vec = Vector3.zero;
            for (int i = 0; i < _darts.Length; i++)
            {
                if( !_darts[i]._SlotStatus )
                {
                    _darts[i]._SlotStatus = true;
                    vec = _darts[i]._DartsPos;
                    ForestGuadianBullet guardian = ObjectPoolManager.CreatePooled(_Darts, 
                              vec + _transform.position, _dartsRo).GetComponent<ForestGuadianBullet>();
		            // Each dart deals a third of the unit's damage passed through MathP.Rounding;
		            // for example, damage 10 gives 3.33 before rounding.
		            guardian.damage = MathP.Rounding(_UnitAttack.damage / 3f);

					guardian.tag = bullTag;
		            guardian.CreateBullet(_transform, this, _darts[i], _darts[i]._Z);
                    break;
                }

            }
        }
    }

    private void FixedUpdate()
	{
        Vector3 vec = new Vector3(_transform.position.x, 1.3f, _transform.position.z);
        if(CompareTag("Player"))
        {
            hit = Physics2D.Raycast(vec, Vector2.right, _bulletRange, _AIMove.mask);
        }
        else
        {
            hit = Physics2D.Raycast(vec, -Vector2.right, _bulletRange, _AIMove.mask);
        }

        _Enemy = hit.transform;
        if ( !_Delay && _AIMove.enemy)
        {
            RepareForSkill();
        }
	}

    public override void RepareForSkill ()
    {
        base.RepareForSkill ();
        // A burst makes four calls, so with three slots the guard above turns away at least the
        // last call.
        for (int i = 1; i <= 4; i++)
        {
            CreateDarts();
        }
    }
}
