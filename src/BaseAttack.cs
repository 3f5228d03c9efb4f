/*
 * Tower attack: each physics step casts a ray along the lane to find the nearest enemy. While an
 * enemy is found and no cooldown is running, Update starts a Fire coroutine. Fire either sends a
 * pooled five-arrow volley or calls the paired SpriteBaseAttack, then keeps the reloading flag set
 * for coolDown seconds. Damage is read once in Start from the parent TowerFallPoint's power, so
 * the parent must have that component. Pause and resume messages only stop new shots; a volley
 * that has already started keeps running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BaseAttack : AIAttack
{
    public float arrangeAttack;
    public float coolDown = 1f;
    public float damage;
    private bool reloading;
    private RaycastHit2D hit;
    protected bool paused;
    private SpriteBaseAttack _spritebaseattack;
    private TowerFallPoint _towerFallPoint;
    public BaseAtkType type;

    protected override void Start()
    {
        this._towerFallPoint = transform.parent.GetComponent <TowerFallPoint>();
        this.damage = this._towerFallPoint.TowerPower;
        // A range of 999 is treated as unlimited, so the raycast covers the whole lane.
        if (this.arrangeAttack == 999f)
        {
            this.arrangeAttack = float.PositiveInfinity;
        }
        this.shootPos = transform.position;
        if (GetComponent<SpriteBaseAttack>())
        {
            this._spritebaseattack = GetComponent<SpriteBaseAttack>();
            // Gives the sprite component a reference back to this attack; the Pyramid type needs
            // this component, because Fire calls it directly.
            this._spritebaseattack._BaseAttack = this;
        }
    }

    protected override void Update()
    {
        // reloading stays true from the start of Fire until coolDown has elapsed, so only one Fire
        // runs at a time.
        if ((!this.paused && this.enemy) && (!this.reloading && this.attackItem))
        {
            StartCoroutine(this.Fire());
        }
    }

    private void FindEnemy()
    {
        // The ray starts at the shooter's x and a fixed height of 1.3; player towers cast to the
        // right and others cast to the left, each against its own layer mask.
        Vector3 vector = new Vector3(this.shootPos.x, 1.3f, 0f);
        if (this._towerFallPoint.CompareTag("Player"))
        {
            this.hit = Physics2D.Raycast(vector, Vector3.right, this.arrangeAttack, 0x200);
        }
        else
        {
            this.hit = Physics2D.Raycast(vector, -Vector3.right, this.arrangeAttack, 0x100);
        }
        // This is null when the ray hits nothing, which stops Update from firing.
        this.enemy = this.hit.transform;
    }

    private void FixedUpdate()
    {
        this.FindEnemy();
    }

    private IEnumerator ArrowAttack()
    {
        // The target is captured once, so all five arrows aim at where the enemy stood when the
        // volley began, even if it has moved since.
        Vector2 ePos = new Vector2(this.enemy.transform.position.x, 1.5f);
        for (int i = 1; i <= 5; i++)
        {
            yield return new WaitForSeconds(0.15f);
            GameObject bullet = ObjectPoolManager.CreatePooled(this.attackItem, this.shootPos, Quaternion.identity);
            SmartBullet setting = bullet.GetComponent<SmartBullet>();
            setting.Target = ePos;
            setting.isPool = true;
            setting.tag = this._towerFallPoint.tag + "Bullet";
            setting.lifeTime = 1f;
            setting.damage = MathP.Rounding(this.damage);
            setting.Enable();
        }
    }

    private IEnumerator Fire()
    {
        this.reloading = true;
        if (this.type == BaseAtkType.Arrow)
        {
            // The volley runs as a separate coroutine, so the cooldown starts at once; arrows go
            // out at 0.15 s steps up to 0.75 s, so a coolDown shorter than 0.75 s lets a new
            // volley overlap the last one.
            StartCoroutine("ArrowAttack");
        }
        else if (this.type == BaseAtkType.Pyramid)
        {
            this._spritebaseattack.BaseAttack();
        }
        yield return new WaitForSeconds(this.coolDown);
        this.reloading = false;
    }

    private void OnPauseGame()
    {
        this.paused = true;
    }

    private void OnResumeGame()
    {
        this.paused = false;
    }

    public Vector2 shootPos { get; set; }

    public Transform enemy { get; set; }

    public enum BaseAtkType
    {
        Arrow,
        Pyramid
    }
}
