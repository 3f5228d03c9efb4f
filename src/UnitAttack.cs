/*
 * Resolves a unit's attack when Fire is called, against the enemy that the sibling AIMove is
 * currently tracking. Every branch first plays the unit's own clip or, if it has none, a random
 * sword sound that depends on the distance to the camera. Melee and Magic apply damage directly;
 * SpecMelee spawns a pooled effect whose MeleeSkill handles the hit; Shoot spawns a pooled
 * projectile, tags it by side and gives it the damage. Damage is always the base value plus
 * _BuffDamage, and nothing happens while paused or when there is no enemy.
 */
using UnityEngine;

public class UnitAttack : AIAttack
{
    private AIMove move;
    public int damage;
    protected bool paused;
    private Transform tran;
    private SoundControl _soundEffect;
    public AudioClip _SoundEffect;
    private Transform _camTran;
    private bool _haveSound;
    /// <summary>
    /// Offset from the unit to the projectile spawn point; the player side uses only its y, while
    /// the enemy side uses both x and y.
    /// </summary>
    public Vector3 _deviEnemy;
    /// <summary>
    /// Added to damage in every branch that deals or passes on damage.
    /// </summary>
    public int _BuffDamage;

    protected override void Start()
    {
        this.move = GetComponent<AIMove>();
        this._soundEffect = Camera.main.GetComponent<SoundControl>();
        this.tran = transform;
        this._camTran = Camera.main.transform;
        // A missing clip leaves _haveSound false, so Fire falls back to SwordRandom.
        if (this._SoundEffect)
        {
            this._haveSound = true;
        }
    }

    /// <summary>
    /// Nothing in this component calls Fire, so it must be triggered from outside, and only after
    /// Start has cached move and the sound controller.
    /// </summary>
    public void Fire()
    {
        if (!this.paused && this.move.enemy)
        {
            Transform t = this.move.enemy.transform;
            switch (this._TypeAttack)
            {
                case TypeAttack.Melee:
                    if (this._haveSound)
                    {
                        this._soundEffect.AttackEffect(this._SoundEffect);
                    }
                    else
                    {
                        this._soundEffect.SwordRandom(Vector2.Distance(this._camTran.position, this.tran.position));
                    }
                    MathP.PhysicNearDamage(this.damage + this._BuffDamage, t.GetComponent<InforUnitBar>(), true, false);
                    // Damage has already gone to the target's InforUnitBar; the optional
                    // attackItem is only spawned at the target's position.
                    if (this.attackItem)
                    {
                        ObjectPoolManager.CreatePooled(this.attackItem, t.position, this.tran.rotation);
                    }
                    break;

                case TypeAttack.SpecMelee:
                    if (this._haveSound)
                    {
                        this._soundEffect.AttackEffect(this._SoundEffect);
                    }
                    else
                    {
                        this._soundEffect.SwordRandom(Vector2.Distance(this._camTran.position, this.tran.position));
                    }
                    if (this.attackItem)
                    {
                        GameObject effect = ObjectPoolManager.CreatePooled(this.attackItem, t.position, this.tran.rotation);
                        // The spawned skill receives the attacker's and the target's InforUnitBar
                        // plus this component; no damage is dealt in this branch itself.
                        effect.GetComponent<MeleeSkill>().Setup(GetComponent<InforUnitBar>(), t.GetComponent<InforUnitBar>(), this);
                    }
                    else
                    {
                        // With no effect prefab, this branch only logs and deals no damage.
                        Debug.Log("Unit " + name + "missing melee effect");
                    }
                    break;

                case TypeAttack.Magic:
                    if (this._haveSound)
                    {
                        this._soundEffect.AttackEffect(this._SoundEffect);
                    }
                    else
                    {
                        this._soundEffect.SwordRandom(Vector2.Distance(this._camTran.position, this.tran.position));
                    }
                    MathP.MagicDamage(this.damage + this._BuffDamage, t.GetComponent<InforUnitBar>(), true, false, true);
                    break;

                case TypeAttack.Shoot:
                {
                    if (this._haveSound)
                    {
                        this._soundEffect.AttackEffect(this._SoundEffect);
                    }
                    else
                    {
                        this._soundEffect.SwordRandom(Vector2.Distance(this._camTran.position, this.tran.position));
                    }
                    Vector3 vector = Vector3.zero;
                    Vector3 position = this.move.enemy.transform.position;
                    // Player units spawn the shot at their own x plus the y offset; if that point
                    // is already to the right of the enemy, the shot spawns on the enemy instead
                    // (e.g. unit x 5, enemy x 4 gives spawn x 4).
                    if (this.CompareTag("Player"))
                    {
                        vector = new Vector3(this.tran.position.x, this.tran.position.y + this._deviEnemy.y, this.tran.position.z);
                        if (vector.x > position.x)
                        {
                            vector = position;
                        }
                    }
                    else
                    {
                        // The enemy side mirrors this: the x offset is applied, and if the spawn
                        // point falls to the left of the enemy, the shot spawns on the enemy.
                        vector = new Vector3(this.tran.position.x + this._deviEnemy.x, this.tran.position.y + this._deviEnemy.y, this.tran.position.z);
                        if (vector.x < position.x)
                        {
                            vector = position;
                        }
                    }
                    GameObject bullet = ObjectPoolManager.CreatePooled(this.attackItem, vector, Quaternion.identity);
                    // The bullet tag decides which side it belongs to; a unit with neither tag
                    // leaves the prefab's own tag in place.
                    if (this.CompareTag("Player"))
                    {
                        bullet.tag = "PlayerBullet";
                    }
                    else if (this.CompareTag("Enemy"))
                    {
                        bullet.tag = "EnemyBullet";
                    }
                    // The first matching projectile type is used: arrows also gets the enemy's
                    // position as a target, while the straight types just fly. If none matches,
                    // the object is spawned but gets no damage.
                    if (bullet.GetComponent<arrows>())
                    {
                        arrows arrow = bullet.GetComponent<arrows>();
                        arrow.damage = this.damage + this._BuffDamage;
                        arrow.targetPos = this.move.enemy.position;
                        arrow.isPool = true;
                        arrow.FlightNow();
                    }
                    else if (bullet.GetComponent<StraightAhead>())
                    {
                        StraightAhead ahead = bullet.GetComponent<StraightAhead>();
                        ahead.damage = this.damage + this._BuffDamage;
                        ahead.Flight();
                    }
                    else if (bullet.GetComponent<forwardBu>())
                    {
                        forwardBu bu = bullet.GetComponent<forwardBu>();
                        bu.damage = this.damage + this._BuffDamage;
                        bu.Flight();
                    }
                    break;
                }
            }
        }
    }

    private void OnPauseGame()
    {
        this.paused = true;
    }

    private void OnResumeGame()
    {
        this.paused = false;
    }
}
