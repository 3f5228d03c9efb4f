/*
 * A pooled breath effect that slides caught units and later adds an IceFallPoint to them.
 * SetHeroSetting resets the object for reuse and reveals the _Effect pieces one every 0.1 s. It
 * keeps the collider on for the clip length and returns the object to the pool three seconds after
 * that. Units passed to OnDesBullet are recorded once each, and Update moves them while they stay
 * near the cast point. Three seconds after capture, each unit still alive gets its IceFallPoint.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class IceDragonZone : MonoBehaviour {
    #region Pubilc member
	public GameObject[] _Effect;
	public GameObject _IceWall;
	public AnimationClip _Lengh;
	public Collider2D _Collider;
    #endregion
    #region Private member
    private int _effectId;
    private Vector2 _tranPos;
    private List<Transform> _targets = new List<Transform>();
    #endregion
    void SetHeroSetting(Transform hero)
    {
        // Cancels a Disable still pending from an earlier use of this pooled object.
        CancelInvoke();

        _tranPos = hero.position;
        _Collider.enabled = true;
        _targets.Clear();
        transform.rotation = hero.rotation;
        Invoke("Disable", _Lengh.length);
        _effectId = 0;
        StartCoroutine("CreateEffect");
        ObjectPoolManager.DestroyPooled(gameObject, _Lengh.length + 3f);
    }

    IEnumerator CreateEffect()
    {
        while (_effectId < _Effect.Length)
        {
            _Effect[_effectId].SetActive(true);
            _effectId++;
            yield return new WaitForSeconds(0.1f);  
        }    
    }
    void Disable()
    {
        _Collider.enabled = false;
        // Clearing the list stops Update from moving anyone.
        _targets.Clear();
    }
    void OnDesBullet(InforUnitBar info)
    {
        if (!info.Properties.Immu)
        {
            var allow = true;
            if(this._targets.Count != 0)
            {
                foreach (Transform t in this._targets)
                {
                    if (t == info.transform)
                        allow = false; 
                }
            }
            

            if(allow)
            {
                this._targets.Add(info.transform);
                StartCoroutine("StopMoveTarget", info.transform);
            }
         }
    }

    IEnumerator StopMoveTarget(Transform target)
    {
        yield return new WaitForSeconds(3.0f);
        if (target)
        {
            var ice = target.gameObject.AddComponent<IceFallPoint>();
            ice.IceWall = _IceWall;
            ice.lifeTime = 3.0f;
        }
    }

    void Update()
    {
        foreach (Transform t in _targets)
        {
            // Translate works in the unit's local space, so -5 per second moves it backward
            // relative to its own facing, and only within 7.36 units of the cast point.
            if(t && Vector2.Distance(_tranPos, t.position) < 7.36f)
                t.Translate(new Vector2(-5f * Time.deltaTime, 0));
        }
    }
}
