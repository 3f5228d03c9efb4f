using UnityEngine;

/**
 * Disable
 * 
 * The Script for is ok if  want to Disable it
 */

public class Disable : MonoBehaviour {
	
	/// <summary>
	/// Keeps the object inactive when it is disabled via a parent as well.
	/// </summary>
	void OnDisable () {
		gameObject.SetActive (false);
	}

	public void Diable(){
		gameObject.SetActive (false);
	}
}
