/*
 * On hitting a unit or the ground, the missile shakes the BG ground and spawns a pooled explosion
 * at a fixed height. The explosion deals the rounded damage to the opposite side for 1.517 s. The
 * missile then decrements the live-missile count of the FireWork two parents up and destroys
 * itself.
 */
using UnityEngine;

public class Missile : MonoBehaviour {

    public GameObject Exp;

    public float damage;

    void OnDesBullet(InforUnitBar health)
    {
        Vector3 pos = new Vector3(transform.position.x, 2.68f, 0);
        GameObject.Find("BG").GetComponent<Ground>().Earthquake(0.5f);
        GameObject go = ObjectPoolManager.CreatePooled(Exp,pos, Quaternion.identity);
        BoomSimple bs = go.GetComponent<BoomSimple>();
        bs._Damage = MathP.Rounding(damage);
        if (CompareTag("EnemyBullet"))
        {
            bs._TargetTag = "Player";
        }
        else
        {
            bs._TargetTag = "Enemy";
        }
        bs._LifeTime = 1.517f;
        bs.Enable();
        transform.parent.parent.GetComponent<FireWork>().curMissile--;
        Destroy(gameObject);
    }

    void OnCollisionGround()
    {
        OnDesBullet(null);
    }

}
