/*
 * Places and sizes a laser beam once at spawn, living for the clip's length. Beyond 1.8, a pooled
 * hit effect appears at the far end and the beam is stretched to reach it. At 1.8 or less, the
 * beam is scaled to zero and only the effect shows at the origin.
 */
using UnityEngine;

public class Laze : BasicBullet
{

    public AnimationClip clip;
    public GameObject _Effect;
    public float distance { get; set; }

    public bool _active { get; set; }

    // Use this for initialization
    void Start()
    {
        transform.position = new Vector2(transform.position.x,1.88f);
        lifeTime = clip.length;
        isPool = true;
        float scaleX = 0f;
        GameObject effect = null;
        if (distance > 1.8f)
        {
            if (CompareTag("EnemyBullet"))
            {
                // Enemy beams run toward negative x, so the distance is negated before the hit
                // point is computed.
                distance *= -1;
            }
            Vector3 hitPos = Vector3.zero;
            Quaternion hitRota = Quaternion.identity;
            if (CompareTag("EnemyBullet"))
            {
                hitRota.eulerAngles = new Vector3(0f, 180f, 0f);
                hitPos = new Vector3(transform.position.x + distance + 0.5f, 1.88f, 0);
            }
            else
            {
                hitPos = new Vector3(transform.position.x + distance - 0.5f, 1.88f, 0);
            }

            effect = ObjectPoolManager.CreatePooled(_Effect, hitPos, hitRota);
            effect.GetComponent<BasicBullet>().isPool = true;
            effect.GetComponent<BasicBullet>().lifeTime = lifeTime;
            // The x scale grows with distance; for example, a distance of 2 gives 2 × 28 − 1 = 55.
            scaleX = (distance * 28) - 1f;
            transform.localScale = new Vector3(scaleX, 3, transform.localScale.z);
        }
        else
        {
            effect = ObjectPoolManager.CreatePooled(_Effect, new Vector2(transform.position.x, 1.88f), Quaternion.identity);
            effect.GetComponent<BasicBullet>().isPool = true;
            transform.localScale = Vector3.zero;
        }

        // Shifts the beam half its distance along its local x so the stretched sprite spans from
        // the shooter toward the hit point.
        transform.Translate(distance / 2, 0f, 0f);
    }
}
