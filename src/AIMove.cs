/*
 * Moves one combat unit along its lane and switches it between walking and attacking. Each physics
 * step a horizontal ray looks for the nearest target within range. Each frame the unit walks along
 * its local x axis unless it is stopped, then compares the horizontal distance to that target with
 * its range and sets attacking and continueMove. Other code changes speed, range, stun and skill
 * stops through the public members. In the shop, clicks or touches on the unit open a skill
 * preview; outside the shop the unit is put on the minimap.
 */
using UnityEngine;
using System.Collections.Generic;

public class AIMove : MonoBehaviour
{
    public float speed { get; set; }
    public float OriginSpeed {get; set;}
    public float _RealSpeed { get { return _realSpeed; } }
    public float OriginArange { get; set; }
    public string targetTag;

    public AudioClip say;
    public string[] _ChatString;

    public LayerMask mask;

    protected bool paused;
    
    public float _buffSpeed;
    private int skillStopMove;

    [HideInInspector]
    public List<float> _rangeSkill = new List<float>();

    [HideInInspector]
    public bool moveNow = true;

    public bool continueMove = true;
    
    public Transform enemy { get; set; }

    public bool attacking { get; set; }

    private Transform _Tran;

    public bool isClone { get; set; }

    private float _realArrange;
    private RaycastHit2D hit;
    private float _realSpeed;

    void Start()
    {
        _spriteMelee = GetComponentInChildren<SpriteMelee>();
        _Tran = transform;
        // speed must be set before Start runs, because _realSpeed is copied from it only here.
        // After that, only BuffSpeed changes the walking speed, working from OriginSpeed.
        OriginSpeed = _realSpeed = speed;
        // Raises the base range by up to one unit, e.g. 2 becomes a value between 2 and 3.
        OriginArange = Random.Range(OriginArange, OriginArange + 1f);
        if (_InShop)
        {
            _shopCamera = Camera.main.GetComponent<SpriteFontGUITexture>()._spriteCamera;
            haveSkill = true;
        }
        else
        {
            if (say)
            {
                Camera.main.GetComponent<SoundControl>().PlayOneSound(say);
            }
            Camera.main.GetComponent<MiniMap>().SetUpMiniMap(transform, GetComponent<InforUnitBar>().Properties.Boss);
        }
    }

    void Update()
    {
        // A paused or stunned unit neither moves nor updates its attack state, so attacking keeps
        // its last value.
        if (paused || _Stun > 0)
        {
            return;
        }

        // skillStopMove is a counter, so walking resumes only when every ChangeSkillTopMove
        // increase has been matched by an equal decrease.
        if (continueMove && moveNow && skillStopMove == 0)
        {
            if (_SurviveMode && !_SurviveStop)
            {
                // In survive mode a Player unit that passes x = 27 stops for good, because
                // _SurviveStop is never cleared.
                if (_Tran.position.x > 27f && CompareTag("Player"))
                {
                    _SurviveStop = true;
                    _spriteMelee.BoggedDown();
                }
            }
            if (!_SurviveMode || !_SurviveStop)
            {
                _Tran.Translate(new Vector2(_realSpeed * Time.deltaTime, 0));
            }
        }

        if (enemy)
        {
            float distance = Mathf.Abs(_Tran.position.x - enemy.position.x);
            // Only horizontal distance counts, and the range grows by half the target's x scale.
            // Example: range 2 and target scale 1.5 give 2.75, so a target 2.5 away is attacked.
            float attackRange = _realArrange + enemy.localScale.x / 2;
            if (distance <= attackRange)
            {
                Attack();
            }
            else
            {
                attacking = false;
                continueMove = true;
            }
        }
        else
        {
            attacking = false;
            continueMove = true;
        }

        if (_InShop && haveSkill)
        {
            InShopUpdate();
        }
    }

    void FixedUpdate()
    {
        FindEnemy();
    }

    void FindEnemy()
    {
        // Skill ranges override the base range. The list is sorted in place and the smallest value
        // wins, e.g. [3, 1.5] gives 1.5.
        if (_rangeSkill.Count == 0)
        {
            _realArrange = OriginArange;
        }
        else
        {
            _rangeSkill.Sort();
            _realArrange = _rangeSkill[0];
        }
        // A zero range casts no ray and keeps only a target named base or baseE.
        if (_realArrange == 0)
        {
            if (enemy && enemy.name != "base" && enemy.name != "baseE")
            {
                enemy = null;
            }
            return;
        }
        // The ray starts at a fixed height of 1.3. Player units cast right, all others cast left,
        // and enemy becomes null when nothing in mask is hit.
        Vector3 rayOrigin = new Vector3(_Tran.position.x, 1.3f, _Tran.position.z);
        if (CompareTag("Player"))
        {
            hit = Physics2D.Raycast(rayOrigin, Vector2.right, _realArrange, mask);
        }
        else
        {
            hit = Physics2D.Raycast(rayOrigin, -Vector2.right, _realArrange, mask);
        }

        enemy = hit.transform;
    }

    List<GameObject> FindGameObjectsWithTag(string[] tags)
    {
        List<GameObject> enemys = new List<GameObject>();
        for (int i = 0; i < tags.Length; i++)
        {
            GameObject[] objectWithTags = GameObject.FindGameObjectsWithTag(tags[i]);
            enemys.AddRange(objectWithTags);
        }
        return enemys;
    }

    /// <summary>
    /// Buffs add up, but the total is clamped at -OriginSpeed. Example: OriginSpeed 2 and a buff of
    /// -3 give speed 0; a later +1 gives 1, because the clamped excess is dropped.
    /// </summary>
    public void BuffSpeed(float buff)
    {
        _buffSpeed += buff;
        if (_buffSpeed < -OriginSpeed)
        {
            _buffSpeed = -OriginSpeed;
        }
        _realSpeed = OriginSpeed + _buffSpeed;
    }

    void Attack()
    {
        attacking = true;
        continueMove = false;
    }

    public void ChangeSkillTopMove(int value)
    {
        skillStopMove += value;
    }

    void OnPauseGame()
    {
        paused = true;
    }

    void OnResumeGame()
    {
        paused = false;
    }

    #region In Shop
    public bool _InShop { get; set; }

    public bool _SkillingInShop { get; set; }
    
    private Camera _shopCamera;

    private bool haveSkill;
    #endregion

    void InShopUpdate()
    {
        if (Application.isMobilePlatform)
        {
            // On mobile this fires on every frame that exactly one finger is down. On desktop it
            // fires only on the press frame.
            if (Input.touchCount == 1)
            {
                Vector3 worldPos = _shopCamera.ScreenToWorldPoint(Input.GetTouch(0).position);
                Vector2 Pos = new Vector2(worldPos.x, worldPos.y);
                if (GetComponent<Collider2D>().OverlapPoint(Pos))
                {
                    ChoseUnit();
                }
            }
        }
        else
        {
            if (Input.GetButtonDown("Fire1"))
            {
                Vector3 worldPos = _shopCamera.ScreenToWorldPoint(Input.mousePosition);
                Vector2 Pos = new Vector2(worldPos.x, worldPos.y);
                if (GetComponent<Collider2D>().OverlapPoint(Pos))
                {
                    ChoseUnit();
                }
            }
        }
    }

    void ChoseUnit()
    {
        if (GetComponent<SpecicalSkill>())
        {
            GetComponent<SpecicalSkill>().EnableInShop();
        }
        else if (GetComponent<UnitSkill>())
        {
            GetComponent<UnitSkill>().EnableInShop();
        }
    }

    public int _Stun { get; set; }

    private SpriteMelee _spriteMelee;

    public bool _SurviveMode;
    private bool _SurviveStop;

    void OnDestroy()
    {
        // Shop units are never added to the minimap, and removal is skipped during a scene change.
        if (!ApLoadLevel.ChangeScene && !_InShop)
        {
            Camera.main.GetComponent<MiniMap>().RemoveMiniMap(transform);
        }
    }
}
