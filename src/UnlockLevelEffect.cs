/*
 * Plays a footprint trail. NewUnlockLevelEffect returns null if the parent already has a child
 * named "f"; otherwise it attaches a configured instance. RunEffect calls ShowFoot at once and
 * then every _DelayTime seconds, each call placing one footprint sprite. The call after the last
 * footprint destroys the component, which ends the repeating invoke. With 4 positions and a 0.2 s
 * delay, footprints appear at 0, 0.2, 0.4 and 0.6 s, and removal happens at 0.8 s.
 */
using UnityEngine;
using System.Collections.Generic;


public class UnlockLevelEffect : MonoBehaviour {


	public float _DelayTime;
	public Sprite _EffectSprite;
	
	public Transform _Parent;

	bool _runing;

	public List<Vector2> _FooterPosition =new    List<Vector2>();
	int _FooterCount;
	
	Vector2 _CurEffectPos = Vector2.zero;
	GameObject _EffectController;
	public bool Runing{
		get{ return _runing; }
	}
	public static UnlockLevelEffect NewUnlockLevelEffect( List<Vector2> _FooterPosition , float _DelayTime , Sprite _EffectSprite , GameObject  _Parent){
	
		// Footprints are named "f", so a parent that already shows a trail is not given a second
		// one.
		if(_Parent.transform.FindChild("f")){
			return null;
		}
		UnlockLevelEffect effect =_Parent.AddComponent<UnlockLevelEffect>();
		effect._FooterPosition = _FooterPosition; 
		effect._DelayTime= _DelayTime;
		effect._EffectSprite = _EffectSprite;
		effect._Parent = _Parent.transform;
		return effect;
	}

	public void RunEffect(){
	
		_runing = true;
		_FooterCount = 0;
		InvokeRepeating("ShowFoot",0,_DelayTime);
	}
	void ShowFoot(){
	
		if(_FooterCount < _FooterPosition.Count){
		
			_CurEffectPos = _FooterPosition[_FooterCount];
		GameObject footprint = new GameObject("f");
		// Each footprint is scaled by 3 and drawn on the "t" sorting layer.
		footprint.transform.localScale = new Vector3(3, 3, 3);
		footprint.transform.parent = _Parent;
	    footprint.transform.localPosition = _CurEffectPos;
		
		SpriteRenderer spriteRenderer = footprint.AddComponent<SpriteRenderer>();
		spriteRenderer.sprite = _EffectSprite;
		spriteRenderer.sortingLayerName = "t";
		_FooterCount++;
		}else{
		Destroy(this);
		}
	}

}
