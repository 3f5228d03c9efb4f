/*
 * A falling strike that drops 40 units per second until it reaches y = 3, then snaps to y = 3,
 * turns its collider off and returns to the pool one second later. It takes damage targets through
 * OnDesBullet messages while it falls. Destroy turns the collider back on before pooling so the
 * next use can hit again.
 */
using UnityEngine;

public class AirfencerSkill : MonoBehaviour
{
    public int _Damage { get; set; }

    public Collider2D _Collider2D;
    private Transform _tran;

    private void Destroy()
    {
        this._Collider2D.enabled = true;
        ObjectPoolManager.DestroyPooled(gameObject);
    }

    private void OnDesBullet(InforUnitBar info)
    {
        MathP.PhysicRangeDamage(this._Damage, info, true, true);
    }

    private void Start()
    {
        this._tran = transform;
    }

    private void Update()
    {
        if (this._tran.position.y > 3f)
        {
            this._tran.position = new Vector2(this._tran.position.x, this._tran.position.y - (40f * Time.deltaTime));
        }
        else if (this._Collider2D.enabled)
        {
            this._Collider2D.enabled = false;
            this._tran.position = new Vector2(this._tran.position.x, 3f);
            Invoke("Destroy", 1f);
        }
    }
}
