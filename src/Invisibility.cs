/*
 * Makes the parent unit invisible for a while: it lowers the sprite alpha, hides the health bar,
 * moves the unit to layer 12 and, in the timed mode, adds a zero to the mover's skill ranges.
 * Without _StartInvi it starts the first time an enemy appears and ends after 3 s. With _StartInvi
 * it starts at load on level "1" and ends when an enemy first appears. ReTurnOriginStatus undoes
 * each change, and OnDestroy calls it if the unit is still invisible.
 */
using UnityEngine;
using System.Collections;

public class Invisibility : MonoBehaviour
{
    public AIMove _Move;
    public SpriteRenderer _Sprite;
    public SpriteMelee _SpriteMelee;
    public InforUnitBar _InforUnitBar;
    public bool _StartInvi;

    private LayerMask _oldLayer;
    private float originAlpha;
    private float _originRange;
    private GameObject _unit;
    private bool _invisible;
    private Color _HealthBarColor;
    private bool _first = true;

    void Start()
    {
        originAlpha = _Sprite.color.a;
        _unit = transform.parent.gameObject;

        if (_unit.CompareTag("Player"))
        {
            // Destroy is deferred, so the rest of Start still runs this frame.
            if(GameObject.Find("TrueSightZoneEnemy"))
                Destroy(this);
        }
        else if(_unit.CompareTag("Enemy"))
        {
            if(GameObject.Find("TrueSightZonePlayer"))
                Destroy(this);
        }

        // The layer is saved before any change, so restoring puts back the original one.
        _oldLayer = _unit.layer; 

        //if start
        if(Application.loadedLevelName == "1" && _StartInvi)
        {
            StartCoroutine(Invisible());
        }
    }

    void Update()
    {
        if(_Move.enemy && _first)
        {
            // In the timed mode the coroutine clears _first before its first yield, so it starts
            // only once.
            if(!_StartInvi)
            {
                StartCoroutine(Invisible());
            }
            else if(_StartInvi)
            {
                // The start mode reveals the unit only if it really is invisible; otherwise _first
                // stays true and the check repeats.
                if(_invisible)
                {
                    _first = false;
                    ReTurnOriginStatus();
                }
            }
        }  
    }

    IEnumerator Invisible()
    {
        if(!_StartInvi)
        {
            _first = false;
        }

        _InforUnitBar.InviHealhBar(true);
        if(_unit.CompareTag("Player"))
        {
            // Player units stay faintly visible at alpha 0.3, while enemy units go fully
            // transparent.
            _Sprite.color = new Color (_Sprite.color.r, _Sprite.color.g, _Sprite.color.b, 0.3f);
        }
        else
        {
            _Sprite.color = new Color (_Sprite.color.r, _Sprite.color.g, _Sprite.color.b, 0f);
        }

        //disable attack
        _unit.layer = 12;
        if(!_StartInvi)
        {
            // Adding 0 and sorting puts 0 first among the ranges; the restore removes one 0 and
            // sorts again.
            _Move._rangeSkill.Add(0f);
            _Move._rangeSkill.Sort();
        }
       
        _invisible = true;

        if(!_StartInvi)
        {
            yield return new WaitForSeconds(3f);

            if(_invisible)
            {
                ReTurnOriginStatus();
            }
        }
        else
        {
            yield return new WaitForSeconds(0f);
        }
    }

    void OnDestroy()
    {
        if(_invisible)
        {
            ReTurnOriginStatus();
        } 
    }

    void ReTurnOriginStatus()
    {
        _invisible = false;
        _unit.layer = _oldLayer;
        if(!_StartInvi)
        {
            _Move._rangeSkill.Remove(0f);
            _Move._rangeSkill.Sort();
        }
        _InforUnitBar.InviHealhBar(false);
        _Sprite.color = new Color (_Sprite.color.r, _Sprite.color.g, _Sprite.color.b, originAlpha);
    }
}
