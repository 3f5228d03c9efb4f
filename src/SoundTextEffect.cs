/*
 * A pooled effect that, 0.1 s after each enable, tilts its text sprite by a random whole angle
 * from -20 to 19 degrees. It then shows either the fixed _Type sprite or a random one from _Slash.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundTextEffect : BasicBullet {
	
	public Sprite[] _Slash;
	public Sprite _Type;
	public SpriteRenderer _Text;
	
	protected override void Awake () {
		// isPool is set before base.Awake runs so the base setup already sees it.
		isPool = true;
		base.Awake ();
	}

	protected override void OnEnable () {
		base.OnEnable ();
		StartCoroutine (CreateSoundEffect ());
	}

	IEnumerator CreateSoundEffect(){
		yield return new WaitForSeconds (0.100f);
		Quaternion rot = Quaternion.identity;
		rot.eulerAngles= new Vector3(0f, 0f, Random.Range(-20,20));
		_Text.transform.localRotation = rot;
		int randSlash = 0;
		if (_Type) {
			_Text.sprite = _Type;
		}else{
			// The integer Range excludes its upper bound, so any slash sprite can be picked.
			randSlash = Random.Range(0,_Slash.Length);
			_Text.sprite = _Slash[randSlash];
		}
	}

}
