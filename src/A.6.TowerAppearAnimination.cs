/*
 * Plays a tower's appear sequence and, for player-tagged towers, locks the matching spell card
 * while the tower lives. Start launches Appear only when animators are assigned. Appear waits the
 * length of _Clip, then sets the "oho" flag on every animator. Start takes the lock and OnDestroy
 * releases it under the same tag and _Limit test, so the two tests must stay matched.
 */
using UnityEngine;
using System.Collections;

public class TowerAppearAnimination : MonoBehaviour {
	public string _SkillName = "TowerIce";
	public Animator[] _Animator;
	public AnimationClip _Clip;
	public bool _Limit = true;
	private SpellCard card;
	private EnemyInstantiate AI;

	void Start(){
		if (_Animator.Length != 0) {
			StartCoroutine ("Appear");
		}

		if (CompareTag ("Player")) {
			card = GameObject.Find(_SkillName).GetComponent<SpellCard> () ;
			if(_Limit){
				card.LimitSkill (true);
			}
		}
	}

	IEnumerator Appear(){
		yield return new WaitForSeconds (_Clip.length);
		for (int a = 0; a < _Animator.Length ; a++) {
			_Animator [a].SetBool ("oho", true);
		}
	}

	void OnDestroy(){
		if (CompareTag ("Player") && _Limit) {
			card.LimitSkill (false);
		}

	
	}
}
