/*
 * A single strike that sets arange to 4 and deals Damage as magic damage to each non-building
 * target it acts on. A strike that will kill swaps the unit's normal death effect for a flash at
 * its position.
 */
using UnityEngine;

public class Lighting : ZoneSkill
{
    #region Pubilc member
    public AnimationClip lightLengh;
    public Sprite _Sprite;
    #endregion
    
    #region Public properties
    public float Damage { get; set; }
    public Vector3 tarPos { get; set; }
    #endregion

    /// <summary>
    /// Does not call base.Start; LightingBoldZone sets Damage and targetTag when it spawns this.
    /// </summary>
    protected override void Start()
    {
       
        Initialize();
        GetAllTargetNear();
        _interac = Camera.main.GetComponent<InteractionControl>();
    }

    protected override void SetSetting()
    {
        base.SetSetting();
        arange = 4f;
    }

    protected override void ActionOnTargets(GameObject target)
    {
        var info = target.GetComponent<InforUnitBar>();
        if(!info.Properties.Building)
        {
            tarPos = target.transform.position;
        // curHP <= Damage predicts a kill, for example 30 HP against 30 damage.
        if (target && info.curHP <= Damage)
        {
            info.deadEffect = false;
            _interac.CreateFlashEffect(new Vector3(tarPos.x, tarPos.y, -6.1f), _Sprite);
        }
        MathP.MagicDamage(Damage, info, false, true);
        

            
        }
    }
}
