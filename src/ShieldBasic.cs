/*
 * A bullet base that passes any trigger contact with a collider tagged targetTag to
 * ActionOntarget. Subclasses override ActionOntarget; here it does nothing.
 */
using UnityEngine;

public class ShieldBasic : BasicBullet
{
	public string targetTag;

	protected virtual void OnTriggerEnter2D (Collider2D other)
	{
		if(other.tag == targetTag){
			ActionOntarget(other.gameObject);
		}
	}

	protected virtual void ActionOntarget(GameObject tar){
		
	}
}
