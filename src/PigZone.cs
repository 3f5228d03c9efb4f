/*
 * Turns up to a level-based number of non-immune opposing units into pigs, using PigPoint for 5 s
 * each, then destroys itself inside Start. SetHeroSetting must run before Start to set maxPig; if
 * it does not, the cap stays 0 and nothing happens.
 */
using UnityEngine;

public class PigZone : ZoneSkill {
	public RuntimeAnimatorController pigSprite;
	public AnimationClip pigAttack;
	public AnimationClip pigAppear;
	int maxPig;
	int curPig;

	/// <summary>
	/// This empty override skips the base Awake, so the card lookup in SetSetting never runs.
	/// </summary>
	protected override void Awake () {
	}

	protected override void Start()
	{
		if(CompareTag("EnemyBullet")){
			targetTag = "Player";
		}else{
			targetTag = "Enemy";
		}
		// A range of 999 lets almost any unit with the tag pass the horizontal distance check.
		arange = 999f;
		GetAllTargetNear();
		
		Destroy(gameObject);
	}
	
	protected override void ActionOnTargets(GameObject target)
	{
		if(!target.GetComponent<InforUnitBar>().Properties.Immu && curPig < maxPig){
			if(target.GetComponent<MiniTree>() == null){
				PigPoint p = target.AddComponent<PigPoint>();
				p.pigSprite = pigSprite;
				p.pigAttack = pigAttack;
				p.pigAppear = pigAppear;
				p.oldPos = p.transform.position;
				p.lifeTime = 5f;
			}
			// A target with MiniTree is left unchanged but still counts toward the cap.
			curPig++;
		}
	}

	void SetHeroSetting(Transform Hero){
		curPig = 0;
		// For example, level 20 gives 3 + 2, so at most 5 pigs.
		maxPig = 3 + MathP.Rounding(Hero.GetComponent<InforUnitBar>().level * 0.1f);
	}
}
