/*
 * Declares a component whose only method, AtDestroy, has an empty body.
 */
using UnityEngine;
using UnityEngine.UI;

public class unknowCard : MonoBehaviour
{
	private void AtDestroy ()
	{
	}
}
