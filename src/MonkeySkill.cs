/*
 * Speed-buff skill that triggers whenever it is not delayed. Outside the shop, CashNow opens a
 * buff zone for 1 s, gives the caster a 5-second DoubleSpeed and attaches an effect. While the
 * zone is open, same-side units with AIMove that enter get their own 5-second buff.
 */
using UnityEngine;

public class MonkeySkill : UnitSkill
{
    public InforUnitBar _Info;
    public BoxCollider2D _BuffZone;
    public GameObject _BuffEffect;
    public AnimationClip _BuffEffectAni;
    
    void Update()
    {
        if (!_Delay)
        {
            RepareForSkill();
        }
    }

    protected override void CashNow()
    {
		if (!_AIMove._InShop) {
            _BuffZone.enabled = true;
			DoubleSpeed speed = _AIMove.gameObject.AddComponent<DoubleSpeed> ();
			// The caster gets 15 plus the level; at level 4 that is 19 percent.
			speed._Percent = 15 + 1 * _Info.level;
			speed.lifeTime = 5f;
			speed.dying = true;

            GameObject effect = ObjectPoolManager.CreatePooled(_BuffEffect, _AIMove.transform.position, _AIMove.transform.rotation);
            // The effect is parented to the caster's first child, so it follows the unit.
            effect.transform.parent = _AIMove.transform.GetChild(0);
            // Only units that enter within this second get buffed.
            Invoke("Disable", 1f);
		}
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!_AIMove._InShop) {
            // && binds tighter than ||, so only units of the caster's own side pass.
            if (_AIMove.CompareTag("Player") && other.CompareTag("Player")
			    || _AIMove.CompareTag("Enemy") && other.CompareTag("Enemy")) {

                if (other.GetComponent<AIMove>()) {
                    DoubleSpeed speed = other.gameObject.AddComponent<DoubleSpeed>();
                    // Allies get 15 + 1.5 × level; at level 4 that is 21 percent.
                    speed._Percent = 15 + 1.5f * _Info.level;
                    speed.lifeTime = 5f;
                    speed.dying = true;

                    GameObject effect = ObjectPoolManager.CreatePooled(_BuffEffect, 
                                                    other.transform.position, other.transform.rotation);
                    effect.transform.parent = other.transform;
                    
                }
            }
        }
    }

    void Disable()
    {
        _BuffZone.enabled = false;
    }
}
