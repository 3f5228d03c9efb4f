/*
 * Hits ground units near the cast point after a delay that grows with their distance and slows
 * them; a pooled effect is spawned at the cast x.
 */
using UnityEngine;

public class EarthSpikeZone : ZoneSkill
{
    #region Pubilc member
    public GameObject effects;
    #endregion
    #region Private member
    private float _tranPosX;
    #endregion
    protected override void Start()
    {
        _arangeTar = true;
        _tranPosX = transform.position.x;
        base.Start();
        GetAllTargetNear();
        Initialize();
        var pos = new Vector3(_tranPosX, 1.42f, 0.36f);
        ObjectPoolManager.CreatePooled(effects, pos, Quaternion.identity);
    }

    protected override void ActionOnTargets(GameObject target)
    {
        var info = target.GetComponent<InforUnitBar>();
        // Units already marked, buildings and flyers are skipped, so repeated calls do not stack.
        if (!target.GetComponent<EarthSpikeHornPoint>() && !info.Properties.Building && !info.Properties.Fly)
        {
            var earth = target.AddComponent<EarthSpikeHornPoint>();
            earth._Damage = power;
            // The delay is 0.1 s per unit of distance: a target 5 units away is hit after 0.5 s.
            earth._TimeWaitForAction = Mathf.Abs(info.transform.position.x - _tranPosX) * 0.1f;
            var slow = target.AddComponent<SlowPoint>();
            slow._TimeWaitForAction = 0.7f;
            slow._SlowTime = 3f;
        }

    }   
    
}
