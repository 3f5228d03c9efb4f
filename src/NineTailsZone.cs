/*
 * Makes the hero leap between enemies in front of it, striking each one it lands on, then hands
 * control back. SetHeroSetting saves the hero's tag, layer, rotation and mask and takes it out of
 * normal play with layer 12 and tag Nontag. It holds firing through _stopFire and movement through
 * ChangeSkillTopMove, then starts JumpToEnemy. The coroutine makes up to _JumpNumber jumps inside
 * a window of _MaxRange ahead of the start position. It then waits for the end clip, restores the
 * hero and returns this object to the pool.
 */
using UnityEngine;
using System.Collections;

public class NineTailsZone : MonoBehaviour
{
    #region Public member
    public AnimationClip _Animation;
    public AnimationClip _AnimationEnd;
    public float _MaxRange = 10f;
    public int _JumpNumber = 4;
    #endregion

    #region Private member
    private Animator _Animator;
    private LayerMask _mask;
    /// <summary>
    /// Far edge of the jump window: start + _MaxRange for player heroes, start - _MaxRange
    /// otherwise.
    /// </summary>
    private float _maxX;
    private float _aniLengh;
    private int _jumpRemain;
    private float _startPosX;
    private float _damage;
    private bool _isPlayer;
    private RaycastHit2D hit;
    private bool _allowAttack;
    private Transform _hero;
    private LayerMask _oldLayer;
    private SpriteMelee _spriteMelee;
    private AIMove _aiMove;
    private Quaternion _quaternion;
    private string _oldTag;
    #endregion

    void SetHeroSetting(Transform hero)
    {
        _oldTag = hero.tag;
        _hero = hero;
        _quaternion = hero.rotation;
        _oldLayer = hero.gameObject.layer;
        _aiMove = hero.GetComponent<AIMove>();
        _mask = _aiMove.mask;
        _Animator = hero.GetComponentInChildren<Animator>();
        _aniLengh = _Animation.length;
        _startPosX = hero.position.x;
        if(hero.CompareTag("Player"))
        {
            _maxX = _startPosX + _MaxRange;
            _isPlayer = true;
        }
        else
        {
            _maxX = _startPosX - _MaxRange;
            _isPlayer = false;
        }
        _allowAttack = false;
        _jumpRemain = _JumpNumber;
        // Attack includes the buff bonus, read once at cast time.
        _damage = hero.GetComponent<UnitAttack>().damage + hero.GetComponent<UnitAttack>()._BuffDamage;
        _hero.gameObject.layer = 12;
        _spriteMelee = hero.GetComponentInChildren<SpriteMelee>();
        // _stopFire is incremented here and decremented at the end, so it pairs with any other
        // holders.
        _spriteMelee._stopFire++;
        _aiMove.ChangeSkillTopMove(1);
        hero.tag = "Nontag";
        StartCoroutine("JumpToEnemy");
    }

    IEnumerator JumpToEnemy()
    {
        while(_jumpRemain > 0 && _hero)
        {
            Quaternion quater = new Quaternion(0, 0, 0, 1);
            // Flips between identity and a 180° turn about y on every jump.
            if(_hero.rotation == quater)
            {
                _hero.rotation = new Quaternion(0, 1, 0, 0);
            }
            else
            {
                _hero.rotation = quater;
            }
            // Picks a random landing spot in the window; the ray then looks back toward the start
            // for the nearest unit on the mask.
            var randomX = Random.Range(_startPosX, _maxX);
            _jumpRemain--;

            if(_isPlayer)
            {
                hit = Physics2D.Raycast(new Vector2(randomX, 1.3f), -Vector2.right, Mathf.Infinity, _mask);
                if(!hit)
                {
                    // If nothing lies behind the spot, the search restarts from the start position
                    // facing forward.
                    hit = Physics2D.Raycast(new Vector2(_startPosX, 1.3f), Vector2.right, Mathf.Infinity, _mask);
                }
                // With start 0 and range 10: a random x of 6 finds a unit at 4, which is inside
                // [0, 10] and gets attacked; a unit found at -2 is rejected and the jump only
                // waits.
                if (hit.point.x < _startPosX || hit.point.x > _maxX)
                {
                    _allowAttack = false;
                    
                }
                else
                {
                    
                    _allowAttack = true;
                }
            }
                

            else
            {
                hit = Physics2D.Raycast(new Vector2(randomX, 1.3f), Vector2.right, Mathf.Infinity, _mask);
                if(!hit)
                {
                    hit = Physics2D.Raycast(new Vector2(_startPosX, 1.3f), -Vector2.right, Mathf.Infinity, _mask);
                }
                // Mirror of the player check: the hit must lie between _maxX and the start.
                if (hit.point.x < _maxX || hit.point.x > _startPosX)
                {
                    _allowAttack = false;
                    
                }
                else
                {
                    _allowAttack = true;
                }
            }

            // Only units with AIMove are struck; other hits are ignored.
            if(_allowAttack && hit && hit.transform.GetComponent<AIMove>())
            {
                var info = hit.transform.GetComponent<InforUnitBar>();
                if (_hero)
                {
                    _hero.position = new Vector2(hit.transform.position.x, _hero.position.y);
                }
                else
                {
                    // If the hero has died the object goes back to the pool, and the loop ends.
                    ObjectPoolManager.DestroyPooled(gameObject);
                }
                
                MathP.PhysicNearDamage(_damage, info, true);

            }
            yield return new WaitForSeconds(_aniLengh);
        }
        if (_hero)
        {
            _Animator.SetInteger("skill", 4);
            _hero.rotation = _quaternion;
            if (_isPlayer)
            {
                // Searches behind the start position, up to _MaxRange, for a unit to land beside.
                // The hero ends 1.8 units further back than that unit, or at the start x if
                // nothing is found.
                hit = Physics2D.Raycast(new Vector2(_startPosX, 1.3f), -Vector2.right, _MaxRange, _mask);
            }
            else
            {
                hit = Physics2D.Raycast(new Vector2(_startPosX, 1.3f), Vector2.right, _MaxRange, _mask);
            }
            if (hit)
            {
                if(_isPlayer)
                    _hero.position = new Vector2(hit.transform.position.x - 1.8f, _hero.position.y);
                else
                    _hero.position = new Vector2(hit.transform.position.x + 1.8f, _hero.position.y);
            }
            else
            {
                _hero.position = new Vector2(_startPosX, _hero.position.y);
            }
            
                

           
            // The layer is restored before the end clip, while the tag and holds wait until it
            // finishes.
            _hero.gameObject.layer = _oldLayer.value;
        }
        yield return new WaitForSeconds(_AnimationEnd.length);
        if (_hero)
        {
            _Animator.SetInteger("skill", 5);
        _spriteMelee._stopFire--;
        _hero.tag = _oldTag;
        _aiMove.ChangeSkillTopMove(-1);
        }

        // Runs whether or not the hero survived.
        ObjectPoolManager.DestroyPooled(gameObject);
        
        
       
    }
    
}
