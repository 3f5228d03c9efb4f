/*
 * A thrown gift whose _Gift child is kept upright in flight. On landing it snaps to y 1.448 and
 * spawns a GiftOpen from _Unknow. It then passes the GiftOpen its side and opening delay, enables
 * it, and returns itself to the pool.
 */
using UnityEngine;

public class Gift : arrows
{
    public GameObject[] _Unknow;
    public Animator _Ani;
    public Transform _Gift;
    GiftOpen _gift;

    public float _WailtForOpen { get; set; }

    public bool Profit { get; set; }

    protected override void Update()
    {
        _Gift.rotation = Quaternion.identity;
        base.Update();
    }

    protected override void OnCollisionGround()
    {
        base.OnCollisionGround();
        tran.position = new Vector2(tran.position.x, 1.448f);
        // i runs from 1 to 100. With Profit, i below 80 (79 of 100) gives _Unknow[0]; without it,
        // only i below 20 (19 of 100) does. Any other roll picks a later entry, so _Unknow needs
        // at least two entries.
        int i = Random.Range(1, 101);
        if (Profit)
        {
            if (i < 80)
            {
                _gift = ObjectPoolManager.CreatePooled(_Unknow[0], tran.position, Quaternion.identity).GetComponent<GiftOpen>();
            }
            else
            {
                _gift = ObjectPoolManager.CreatePooled(_Unknow[Random.Range(1, _Unknow.Length)], tran.position, Quaternion.identity).GetComponent<GiftOpen>();
            }
        }
        else
        {
            if (i < 20)
            {
                _gift = ObjectPoolManager.CreatePooled(_Unknow[0], tran.position, Quaternion.identity).GetComponent<GiftOpen>();
            }
            else
            {
                _gift = ObjectPoolManager.CreatePooled(_Unknow[Random.Range(1, _Unknow.Length)], tran.position, Quaternion.identity).GetComponent<GiftOpen>();
            }
        }

        if (CompareTag("Player"))
        {
            _gift._Left = true;
        }
        else
        {
            _gift._Left = false;
        }

        _gift._WailtForOpen = _WailtForOpen;
        _gift.Enable();
        ObjectPoolManager.DestroyPooled(gameObject);
    }
}
