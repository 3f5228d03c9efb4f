/*
 * Straight-flying skill projectile that is not destroyed on hit and tosses the units it strikes.
 * SetHeroSetting removes the hero's AntelopeGeneralSkillPhu, doubles the hero's damage, starts a
 * trail of pooled effects and a timed end, then launches the flight. DestroySkill lets the
 * animator play for 0.433 seconds after lifeTime before returning the object to the pool.
 */
using UnityEngine;
using System.Collections;

public class AntelopeGeneralZone : StraightAhead {
	public Animator _Animator;
	public GameObject _Effect;
	public Transform _Bullet;

	protected override void Awake ()
	{
		// Cleared before base.Awake so the base setup starts with it false.
		_destroyOnhit = false;
		base.Awake ();

	}

	void SetHeroSetting(Transform hero) {
		_Animator.enabled = false;
		hero.GetComponentInChildren<AntelopeGeneralSkillPhu> ().DestroySkillPhu ();
		// e.g. hero damage 15 gives 30.
		damage = hero.GetComponent<UnitAttack> ().damage * 2;
		StartCoroutine ("Effect");
		StartCoroutine ("DestroySkill");
		Flight ();
	}

	IEnumerator Effect(){
		// Spawns a trail effect at _Bullet every 0.04 seconds; the loop has no exit condition of
		// its own.
		while (true) {
			yield return new WaitForSeconds (0.04f);
			ObjectPoolManager.CreatePooled (_Effect,  _Bullet.position
			                                 , _Bullet.rotation);
				
		}
	}

	IEnumerator DestroySkill(){
		yield return new WaitForSeconds(lifeTime);
		_Animator.enabled = true;
		yield return new WaitForSeconds(0.433f);
		_Animator.enabled = false;
		ObjectPoolManager.DestroyPooled(gameObject);
	}

	protected override void Des (InforUnitBar info)
	{
		// Only non-building, non-immune units are tossed, with a small downward force for 1
		// second.
		if ( (!  info.Properties.Building) && (! info.Properties.Immu)  ) {
			TossEnemyPoint toss = info.gameObject.AddComponent<TossEnemyPoint> ();
			toss.flyForce = - 0.06f;
			toss.lifeTime = 1;
			toss.dying = true;
		}
	}
}
