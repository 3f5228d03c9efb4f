/*
 * Shield whose per-target action is empty, so targets are left untouched.
 */
using UnityEngine;

public class StopEnemy : ShieldBasic {

	protected override void ActionOntarget (GameObject tar)
	{
	}
}
