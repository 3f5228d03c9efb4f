/*
 * Stores bools as ints 1 and 0, and reads any other stored value, or a missing key, as false.
 */
using UnityEngine;

public class PlayerPrefs2 {

	public static void SetBool(string key,bool state){
		PlayerPrefs.SetInt(key,state?1:0);
	}

	public static bool GetBool(string key){
		int state = PlayerPrefs.GetInt(key);
		if(state == 1)
			return true;
		return false;
		
	}
}
