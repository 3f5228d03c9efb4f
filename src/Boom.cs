/*
 * A bomb projectile that, on hitting the ground, stops moving, pins itself at y = 1.45 and, one
 * second later, spawns a pooled BoomSimple explosion at y = 2.66. The explosion is given the
 * bomb's target tag, its damage and a 1.517 s life before Enable starts it, and then the bomb
 * object is destroyed. Whoever launches the bomb must set the target tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boom : forwardBu
{
    public GameObject Exp;

    private IEnumerator Burst()
    {
        yield return new WaitForSeconds(1f);
        Vector3 expPos = new Vector3(transform.position.x, 2.66f, 0f);
        BoomSimple boom = ObjectPoolManager.CreatePooled(this.Exp, expPos, Quaternion.identity).GetComponent<BoomSimple>();
        boom._TargetTag = this._TargetTag;
        boom._Damage = this.damage;
        boom._LifeTime = 1.517f;
        boom.Enable();
        Destroy(gameObject);
    }

    protected override void OnCollisionGround()
    {
        stopMove = true;
        transform.position = new Vector3(transform.position.x, 1.45f, 0f);
        StartCoroutine(this.Burst());
    }

    private void Start()
    {
        Quaternion rotation = Quaternion.identity;
        rotation.x = 180f;
        rotation.y = -180f;
        rotation.z = 0f;
        transform.rotation =rotation;
    }

    public string _TargetTag { get; set; }
}
