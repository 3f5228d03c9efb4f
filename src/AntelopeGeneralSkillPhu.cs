/*
 * Runs a unit's special attack. When the unit lands a melee hit while the skill is off cooldown,
 * Update records the enemy position, adds one shield, plays a voice clip and hides the info bar,
 * then starts the base skill sequence. CashNow spawns a pooled hit at the unit that deals double
 * damage to the opposite tag. Fire launches a double-damage arrow, and LuotVe shifts the unit 4.5
 * units along x and shows the bar again. DestroySkillPhu clears the "skilloho" flag and returns a
 * live hit object to the pool.
 */
using UnityEngine;

public class AntelopeGeneralSkillPhu : UnitSkill
{
    public AudioClip _Say;
    public AudioClip _Shoot;
    public GameObject _Arrow;
    public InforUnitBar _Info;
    public Transform _Transform;
    public GameObject _Cut;

    private Vector2 _target;
    private BoomSimple _cut;
    private SoundControl soundControl;

    protected override void Start()
    {
        soundControl = Camera.main.GetComponent<SoundControl>();
        base.Start();
    }

    void Update()
    {
        // Unit are attacking, active skill
        if (!_Delay && _AIMove.enemy && _Info.HitMelee){
            // The target is captured here so Fire still has a position to aim at if the enemy is
            // gone by then.
            _target = _AIMove.enemy.position;
            _Info._ShieldNumber++;

            // Clearing the flag uses up this hit, so the next frame does not trigger the skill
            // again.
            _Info.HitMelee = false;
            soundControl.PlayOneSound(_Say);
            this.RepareForSkill();
        }
    }

    public override void RepareForSkill ()
    {
        // The bar stays hidden until LuotVe sets it visible again.
        _Info._Visible = false;
        base.RepareForSkill();
    }

    public void LuotVe()
    {
        if(_Transform.CompareTag("Player"))
        {
            // Player-tagged units move 4.5 toward negative x, and all others move 4.5 toward
            // positive x.
            _Transform.position = new Vector3(_Transform.position.x - 4.5f, _Transform.position.y, _Transform.position.z);
        }
        else
        {
            _Transform.position = new Vector3(_Transform.position.x + 4.5f, _Transform.position.y, _Transform.position.z);
        }

        _Info._Visible = true;
    }

    protected override void CashNow()
    {
        // The reference is kept so DestroySkillPhu can return this hit to the pool early.
        _cut = ObjectPoolManager.CreatePooled(_Cut, _Transform.position, Quaternion.identity).GetComponent<BoomSimple>();
        _cut._Damage = _UnitAttack.damage * 2;

        // A Player-tagged owner makes the hit target "Enemy", and any other owner makes it target
        // "Player".
        if(_Transform.CompareTag("Player"))
            _cut._TargetTag = "Enemy";
        else
            _cut._TargetTag = "Player";
        
        _cut._LifeTime = .5f;
        _cut._Magic = false;
        _cut.Enable();
    }

    public void Fire(){
        soundControl.AttackEffect(_Shoot);

        // If the enemy still exists the aim is refreshed, otherwise the position stored by Update
        // is reused.
        if(_AIMove.enemy)
            _target = _AIMove.enemy.position;

        arrows _newAr = ObjectPoolManager.CreatePooled(_Arrow, _Transform.position, Quaternion.identity).GetComponent<arrows>();

        _newAr.targetPos = _target;
        _newAr.damage = _UnitAttack.damage * 2;
        // An owner tagged "Player" gives the arrow the tag "PlayerBullet".
        _newAr.tag = _Transform.tag + "Bullet";
        _newAr.FlightNow();
    }

    public void DestroySkillPhu()
    {
        if (_Animator.GetBool("skilloho"))
        {
            _Animator.SetBool("skilloho", false);
        }

        // The activeInHierarchy check skips a hit that was already returned to the pool after its
        // 0.5 s life.
        if (_cut && _cut.gameObject.activeInHierarchy)
        {
            ObjectPoolManager.DestroyPooled(_cut.gameObject);
        }
    }
}
