/*
 * Declares a MonoBehaviour with no members or Unity callbacks.
 */
using UnityEngine;

public class NetControlOtherUnit : MonoBehaviour {
	
}
