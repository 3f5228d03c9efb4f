/*
 * Holds one public speed value and has no behaviour of its own.
 */
using UnityEngine;

public class BGControl : MonoBehaviour {
	public float speed;
}
