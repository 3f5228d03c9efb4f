using UnityEngine;

/// <summary>
/// Heals up to three allied non-building units by raycasting forward from the own base, each step
/// starting past the unit hit before.
/// </summary>
public class OrangeFrog : UnitSkill
{
    public GameObject _BuffEffect;

    private Vector2 _startPos;
    private int _buffAmount;
    private Vector2 _oldstartPos;

    protected override void Start()
    {
        base.Start();
        // Heal amount is 2.5 times damage, rounded, for example 10 damage gives 25.
        _buffAmount = MathP.Rounding(_UnitAttack.damage * 2.5f);

        if(CompareTag("Player"))
        {
            // The start point is the opposite base, and rays are cast back toward the own side.
            _oldstartPos = GameObject.Find("baseE").transform.position;
        }
        else
        {
            _oldstartPos = GameObject.Find("base").transform.position;
        }
    }

    void Update()
    {
        if (!_Delay)
        {
            RepareForSkill();
        }
    }

    protected override void CashNow()
    {
        //Check layer to find unit
        _startPos = _oldstartPos;
        if (CompareTag("Player"))
        {
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(_startPos.x, 1.3f), -Vector2.right, 
                                                 Mathf.Infinity, 256);
            InforUnitBar info = hit.transform.gameObject.GetComponent<InforUnitBar>();
            _startPos = hit.point;
            int Amount = 3;
            // The loop stops at the first building or after three units; its first cast starts on
            // the edge of the unit hit first, so that unit is the first one healed.
            while(!info.Properties.Building && Amount > 0)
            {
                Amount--;
                hit = Physics2D.Raycast(new Vector2(_startPos.x, 1.3f), -Vector2.right, 
                                                 Mathf.Infinity, 256);
                info = hit.transform.gameObject.GetComponent<InforUnitBar>();
                _startPos = hit.collider.bounds.min;
                if (!info.Properties.Building)
                    BuffHealth(info);
            }
        }
        else
        {
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(_startPos.x, 1.3f), Vector2.right, 
                                                 Mathf.Infinity, 512);
            InforUnitBar info = hit.transform.gameObject.GetComponent<InforUnitBar>();
            _startPos = hit.point;
            int Amount = 3;
            while(!info.Properties.Building && Amount > 0)
            {
                Amount--;
                hit = Physics2D.Raycast(new Vector2(_startPos.x, 1.3f), Vector2.right, 
                                                 Mathf.Infinity, 512);
                info = hit.transform.gameObject.GetComponent<InforUnitBar>();
                _startPos = hit.collider.bounds.max;
                if (!info.Properties.Building)
                    BuffHealth(info);
            }
        }
    }

    void BuffHealth(InforUnitBar info)
    {
        GameObject Effect = ObjectPoolManager.CreatePooled(_BuffEffect, info.transform.position, Quaternion.identity);
        Effect.transform.parent = info.transform.GetChild(0);

        BuffHealthPoint buffHealthPoint = info.gameObject.AddComponent<BuffHealthPoint>();
        buffHealthPoint.AmountBuff = _buffAmount;
        // The heal effect lasts 1.267 s and then removes itself.
        buffHealthPoint.lifeTime = 1.267f;
        buffHealthPoint.dying = true;
        buffHealthPoint._Effect = Effect;
    }
}
