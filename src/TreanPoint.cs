/*
 * Empty marker Root adds to units it has already slowed.
 */
using UnityEngine;

public class TreanPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
