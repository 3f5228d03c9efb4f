/*
 * Spawns a pooled attack effect at most once per half second: each spawn clears allow, and
 * AllowEffect restores it after 0.5 seconds of scaled time, so calls in between are dropped.
 */
using UnityEngine;
using System.Collections;

public class InteractionControl : MonoBehaviour {

	public GameObject _AttackEffect;
	bool allow = true;

	// Use this for initialization
	public void Start(){

	}
	public void CreateFlashEffect(Vector3 pos,Sprite effect){
		if(allow){
		
		// The effect's height is jittered randomly within 0.5 above or below pos.y; x and z are
		// kept.
		Vector3 effectPos = new Vector3(pos.x,Random.Range(pos.y - 0.5f,pos.y + 0.5f),pos.z);
		GameObject attackEffect = ObjectPoolManager.CreatePooled(_AttackEffect,effectPos,Quaternion.identity);
		attackEffect.GetComponent<SoundTextEffect>()._Type = effect;
		allow = false;
		StartCoroutine("AllowEffect");
		}
	}
	IEnumerator AllowEffect(){
		yield return new WaitForSeconds(0.5f);
		allow = true;
	}
	void VibrationDevice(){
	}
	
}
