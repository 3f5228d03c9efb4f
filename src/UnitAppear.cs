/*
 * Stuns the unit for the length of its appear clip, then switches the animator on with "oho".
 */
using UnityEngine;
using System.Collections;

public class UnitAppear : MonoBehaviour {

	public AnimationClip _AppearClip;
	public AIMove _AIMove;
	public Animator _Animator;
	protected virtual void Awake()
	{
		StartCoroutine("Appear");
	}
	IEnumerator Appear(){
		_AIMove._Stun+= 1;
		yield return new WaitForSeconds(_AppearClip.length);
		_Animator.SetBool("oho",true);
		_AIMove._Stun-= 1;
	}
}
