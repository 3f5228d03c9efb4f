/*
 * Throws a unit up and lets it fall after a delay. WaitForAction deals physical range damage,
 * stuns the unit, stops its firing and hides its bar, then spends _upDownTime rising and
 * _upDownTime falling before it undoes those changes and removes itself. For immune units _action
 * stays false, so they are stunned but never moved.
 */
using UnityEngine;
using System.Collections;

public class EarthSpikeHornPoint : MonoBehaviour {


	public float _TimeWaitForAction{get;set;}
	public float _Damage{get;set;}
	
	protected bool _action;
	
	public float _UpSpeed=10;
	private bool _falling;
	private float _upDownTime=0.35f;
	private float _maxHeight=1f;
	public float MaxHeight{
		set{_maxHeight=value;}
	}
	public float UpDownTime{
		set{_upDownTime=value;}
	}
	private float _targetCurPosY;
	float _downSpeed=1;
	private SpriteMelee _spriteMelee;
	InforUnitBar _targetHealth;
	private AIMove _moveControl;
	private Transform _targetSprite;
	private float _maxTargetHeight;
	private float _oldTargetPos;
	private float _denta;

	// Use this for initialization
	void Start () {
		_spriteMelee = GetComponentInChildren<SpriteMelee>();
		_targetHealth = GetComponent<InforUnitBar>();
		_targetSprite=_spriteMelee.GetComponent<Transform>();
		_moveControl = GetComponent<AIMove>();
		_targetCurPosY = _oldTargetPos= _spriteMelee._originPosY;
		// The peak is the sprite's original local Y plus _maxHeight; e.g. 0.2 + 1 gives 1.2.
		_maxTargetHeight = _targetCurPosY+_maxHeight;
		StartCoroutine(WaitForAction());
		
	}
	IEnumerator WaitForAction(){
		yield return new WaitForSeconds(_TimeWaitForAction);
		
		MathP.PhysicRangeDamage(_Damage,_targetHealth,false,true);
			if(!GetComponent<InforUnitBar>().Properties.Immu){
		_action=true;
		
		}
	_targetHealth._Visible=false;
	// _Stun and _stopFire are counters, so each +1 here is matched by a -1 after the fall, which
	// lets other effects overlap.
	_moveControl._Stun+=1;
	_spriteMelee._stopFire +=1;
	_spriteMelee.ChangeAnimination(1);
	_falling=false;
		yield return new WaitForSeconds(_upDownTime);
		
		_falling=true;
		yield return new WaitForSeconds(_upDownTime);
		_spriteMelee._stopFire -=1;
		_targetHealth._Visible=true;
		_moveControl._Stun-=1;
		_spriteMelee.ChangeAnimination(-1);
		_action=false;
		_targetSprite.localPosition = new Vector3(_targetSprite.localPosition.x,_oldTargetPos,_targetSprite.localPosition.z);
		Destroy(this);
	}
	
	// Update is called once per frame
	void Update () {
		// Movement pauses whenever the game runs at any time scale other than 1.
		if(_action && Time.timeScale==1){
			ActionNow();
		}
	}
	
	void ActionNow(){
		if(!_falling){
			// The Lerp eases the rise by closing a _UpSpeed*deltaTime share of the remaining gap
			// each frame, while x and z are kept.
			_targetCurPosY =  Mathf.Lerp(_targetCurPosY,_maxTargetHeight,_UpSpeed*Time.deltaTime);
			
			
			Vector2 _targetSprite2 = new Vector2(_targetSprite.localPosition.x,_targetSprite.localPosition.z);
			_targetSprite.localPosition = new Vector3(_targetSprite2.x,_targetCurPosY,_targetSprite2.y);
		}
		
		else{
	if(_targetSprite.localPosition.y>_oldTargetPos){
			// Fall speed starts at 1 and grows 10 percent per frame until the sprite passes its
			// original Y, where it is snapped back.
			_downSpeed=_downSpeed*1.1f;
			if(_targetSprite){
			_targetSprite.Translate(0,-_downSpeed*Time.deltaTime,0);
			}
		}else{
			_action=false;
			_targetSprite.localPosition = new Vector3( _targetSprite.transform.localPosition.x,_oldTargetPos,_targetSprite.transform.localPosition.z);
		}
		
		}
		
	}
}
