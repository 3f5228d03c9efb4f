/*
 * Pooled BasicBullet whose lifeTime is set to 1 after the base Awake runs.
 */
using UnityEngine;

public class Message : BasicBullet {

	protected override void Awake ()
	{
		base.Awake ();
		isPool = true;
		lifeTime = 1;
	}
}
