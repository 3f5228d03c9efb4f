/*
 * Runs a boss area skill. Start sets this object's tag from the owner's tag and sizes the collider
 * from the owner's attack range. Each time the skill is off cooldown, CashNow stores the current
 * position and enables the collider for 0.7 s. OnDesBullet ignores the owner and buildings; for
 * any other unit it waits a random delay and fires a pooled BossVenomBullet from the stored
 * position with Amount 1000.
 */
using UnityEngine;
using System.Collections;

public class BossVenomSubSkill : UnitSkill
{
    public GameObject _Bullet;

    public BoxCollider2D _Collider;

    private Vector2 _startPos;
    private Vector2 _tranPos;

    protected override void Start()
    {

        // A Player-tagged owner gives this object "EnemyBullet", and any other owner gives it
        // "PlayerBullet"; bullets later copy this tag.
        if (_UnitAttack.CompareTag("Player"))
        {
            tag = "EnemyBullet";
        }
        else
        {
            tag = "PlayerBullet";
        }

        // The width is range × 2 × 0.7, so a range of 5 gives a collider 7 wide.
        _Collider.size = new Vector2(_AIMove.OriginArange * 2 * 0.7f, _Collider.size.y);

        base.Start();
    }

    void Update()
    {
        if (!_Delay)
        {
            RepareForSkill();
        }
    }

    protected override void CashNow()
    {
        // The position is stored so that bullets fired from later callbacks start where the skill
        // was cast.
        _tranPos = transform.position;

        _Collider.enabled = true;
        StartCoroutine("DisableSkill");
    }

    IEnumerator DisableSkill()
    {
        yield return new WaitForSeconds(0.7f);
        _Collider.enabled = false;
    }

    public void OnDesBullet(InforUnitBar health)
    {
        if (health != _UnitAttack.GetComponent<InforUnitBar>() && !health.Properties.Building)
        {
            StartCoroutine("CreateBullet", health);
        }
    }

    IEnumerator CreateBullet(InforUnitBar health)
    {
        // The random delay of 0 to 0.8 s staggers bullets when several units are touched at once.
        yield return new WaitForSeconds(Random.Range(0,0.8f));

        // The target may have been destroyed during the delay.
        if (health)
        {
            BossVenomBullet bullet = ObjectPoolManager.CreatePooled(_Bullet, _tranPos, Quaternion.identity).GetComponent<BossVenomBullet>();
            bullet.Target = health;
            bullet.tag = tag;
            bullet.Amount = 1000;
            bullet.Flight();

            // For both owner tags, a target left of the owner gets speed +15 and any other target
            // gets −15. The speed is set after Flight is called.
            if (_UnitAttack.CompareTag("Player"))
            {
                if(health.transform.position.x < _UnitAttack.transform.position.x)
                    bullet.bulletSpeed = 15.0f;
                else 
                    bullet.bulletSpeed = -15.0f;
            }
            else
            {
                if (health.transform.position.x < _UnitAttack.transform.position.x)
                    bullet.bulletSpeed = 15.0f;
                else
                    bullet.bulletSpeed = -15.0f;
            }
        }
    }
}
