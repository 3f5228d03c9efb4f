/*
 * Casts a line of roots when something on the AIMove mask is within 7 units ahead. FixedUpdate
 * raycasts forward from height 1.3 once the skill delay has passed, and CashNow places the first
 * pooled Root just ahead and hands it the settings for the rest of the chain.
 */
using UnityEngine;

public class TreanSkill : UnitSkill {

    public GameObject _Root;
    public GameObject _Root2;
    public Transform _Ro;
    public int _MaxRoot = 5;
    public float _RootDisX = 1.0f;
    public float _RootDisTime = 0.5f;

    private Root _root;
    private float _disX;
    private bool _Left;

    RaycastHit2D _hit;
    Transform _transform;

    protected override void Start()
    {
        _transform = transform;
        base.Start();
    }

    void FixedUpdate()
    {
        if (_Delay == false)
        {
            Vector3 pos = new Vector3(_transform.position.x, 1.3f, _transform.position.z);
            if (CompareTag("Player"))
            {
                _hit = Physics2D.Raycast(pos, Vector2.right, 7, _AIMove.mask);
            }
            else
            {
                _hit = Physics2D.Raycast(pos, -Vector2.right, 7, _AIMove.mask);
            }
            if (_hit)
            {
                RepareForSkill();
            }
        }
    }

    protected override void CashNow()
    {
        // Each cast makes a new empty RootControl object that becomes the parent of the first
        // root.
        GameObject ControlRoot = new GameObject("RootControl");

        if (CompareTag("Player"))
        {
            // Player units grow roots to the right, others to the left; the signed spacing is
            // passed on as _RootDisX.
            _disX = _RootDisX;
            _Left = true;
        }
        else
        {
            _disX = -_RootDisX;
            _Left = false;
        }

        _root = ObjectPoolManager.CreatePooled(_Root, new Vector2(transform.position.x + _disX, 1.505f), _Ro.rotation).GetComponent<Root>();
        _root._CreateRoot1 = true;
        _root._Left = _Left;
        _root._Root = _Root;
        _root._Root2 = _Root2;
        _root._RootDisTime = _RootDisTime;
        _root._RootDisX = _disX;
        _root._RootId = _MaxRoot;
        _root.transform.parent = ControlRoot.transform;
        _root.Enable();



    }

   
}
