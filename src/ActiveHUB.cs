/*
 * Holds one settable flag, activeHUB, and has no behaviour of its own.
 */
using UnityEngine;

public class ActiveHUB : MonoBehaviour {
	public bool activeHUB{get;set;}
}
