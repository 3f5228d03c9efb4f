/*
 * A pair of missiles that twist in place and then home. Start schedules destruction after 5 s,
 * faces the group by tag, and copies the tag and damage onto each Missile under the first child.
 * After twistedTime, FreeFlight disables the animators, enables both colliders and picks one
 * target per missile. Update then steers each missile toward its target at a speed that grows
 * every frame. The object is also destroyed once curMissile is zero or less.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FireWork : MonoBehaviour
{
    private bool freeFlight;
    private float curSP;
    public Transform[] missiles = new Transform[2];
    public CircleCollider2D[] colliders = new CircleCollider2D[2];
    public Animator[] ani = new Animator[3];
    public float twistedTime = 1.3f;
    public Vector3[] targets = new Vector3[2];
    public float missileSpeed = 50;
    public float acele = 1.1f;
    public int curMissile = 2;
    public float damage { get; set; }

    /// <summary>
    /// Start copies damage to the missiles, so this must run before Start for the doubled hero
    /// damage to reach them.
    /// </summary>
    void SetHeroSetting(Transform hero)
    {
        damage = hero.GetComponent<UnitAttack>().damage * 2f;
    }

    void Start()
    {
        Destroy(gameObject, 5);
        curSP = missileSpeed;
        if (CompareTag("EnemyBullet"))
        {
            transform.eulerAngles = new Vector3(0, 180, 0);
            foreach (Transform c in transform.GetChild(0))
            {
                c.tag = "EnemyBullet";
                c.GetComponent<Missile>().damage = damage;
            }
        }
        else
        {
            transform.eulerAngles = new Vector3(0, 0, 0);
            foreach (Transform c in transform.GetChild(0))
            {
                c.tag = "PlayerBullet";
                c.GetComponent<Missile>().damage = damage;
            }
        }
        freeFlight = false;
        StartCoroutine(FreeFlight());
    }

    IEnumerator FreeFlight()
    {
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(twistedTime));
        for (int j = 0; j <= 2; j++)
        {
            if (ani[j])
                ani[j].enabled = false;
        }
        colliders[0].enabled = colliders[1].enabled = true;
        if (CompareTag("EnemyBullet"))
        {
            List<Vector3> pos = new List<Vector3>();
            //có một mục tiêu đối với nó
            GameObject[] Targets = GameObject.FindGameObjectsWithTag("Player");
            foreach (GameObject target in Targets)
            {
                // Units without AIMove are skipped, as are units whose first child has an
                // Invisibility component.
                if (target.tag == "Player" && target.GetComponent<AIMove>() && !target.transform.GetChild(0).GetComponent<Invisibility>())//nếu là player
                {
                    pos.Add(new Vector3(target.transform.position.x, -1.5f, target.transform.position.z));
                }
            }
            // These fallback points, 9 and 6 units to the left at y -1.5, are used when no unit
            // qualifies.
            targets[0] = new Vector3(transform.position.x - 9f, -1.5f, 0);
            targets[1] = new Vector3(transform.position.x - 6f, -1.5f, 0);
            if (pos != null && pos.Count > 0)
            {
                // Missile 1 takes the first unit found. Missile 0 takes an index from Range(1,
                // Count-1), whose max is excluded: with 2 units it gets index 1, and with 4 units
                // it gets index 1 or 2.
                targets[1] = pos[0];
                if (pos.Count > 1)
                {
                    targets[0] = pos[UnityEngine.Random.Range(1, pos.Count - 1)];
                }
            }
        }
        else
        {
            List<Vector3> pos = new List<Vector3>();
            GameObject[] Targets = GameObject.FindGameObjectsWithTag("Enemy");
            foreach (GameObject target in Targets)
            {
                if (target.tag == "Enemy" && target.GetComponent<AIMove>() && !target.transform.GetChild(0).GetComponent<Invisibility>())
                {
                    pos.Add(new Vector3(target.transform.position.x + 1.5f, -1.5f, target.transform.position.z));
                }
            }
            targets[0] = new Vector3(transform.position.x + 15f, -1.5f, transform.position.z);
            targets[1] = new Vector3(transform.position.x + 10f, -1.5f, transform.position.z);
            if (pos != null && pos.Count > 0)
            {
                targets[1] = pos[0];
                if (pos.Count > 1)
                {
                    targets[0] = pos[UnityEngine.Random.Range(1, pos.Count - 1)];
                }
            }
        }

        missiles[1].tag = missiles[0].tag = transform.tag;
        freeFlight = true;
    }

    void Update()
    {
        if (freeFlight)
        {
            FreeFlightNow();
        }
    }

    void FreeFlightNow()
    {
        // Speed compounds per frame, not per second. At 50 with acele 1.1, it is about 130 after
        // 10 frames.
        curSP *= acele;
        for (int i = 0; i <= 1; i++)
        {
            if (missiles[i])
            {
                Vector3 diff = targets[i] - missiles[i].position;
                // Subtracting 90 from the Atan2 heading points the missile's up axis at the
                // target, and the missile then moves along up.
                float rotZ = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg - 90;
                missiles[i].rotation = Quaternion.AngleAxis(rotZ, Vector3.forward);
                missiles[i].position += missiles[i].up * Time.deltaTime * curSP;
            }
        }
        if (curMissile <= 0)
        {
            Destroy(gameObject);
        }
    }
}
