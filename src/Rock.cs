/*
 * A pooled falling rock. OnEnable resets it and records its x, and FixedUpdate drops it by
 * _FallSpeed per step until y 1.265; there it shows the hit object, starts its animation, disables
 * the collider and returns to the pool after 1.583 s.
 */
using UnityEngine;

public class Rock : MonoBehaviour {

	
	
	public GameObject _AttackItem;
	
	private Transform _transform;
	
	public float _FallSpeed;
	
	private float _tranPosX;
	
	public Animator _Ani1;
	
	public GameObject _Hit;
	
	public CircleCollider2D _Collider;
	
	private bool _hit;
	
	public float Damage{get;set;}
	
	void Awake(){
		_transform=transform;
	}
	
	void OnEnable(){
		_Collider.enabled=true;
		_hit=false;
		_Hit.SetActive(false);
		_Ani1.enabled=false;
		_tranPosX=_transform.position.x;
	}
	void FixedUpdate () {
		if(!_hit){
			
		if(_transform.position.y>1.265f){
		_transform.position = new Vector2(_tranPosX,_transform.position.y-_FallSpeed);
		}else{
			_hit=true;
			_transform.position = new Vector2 (_tranPosX,1.265f);
			_Hit.SetActive(true);
			_Ani1.enabled=true;
			_Collider.enabled=false;
			ObjectPoolManager.DestroyPooled(gameObject,1.583f);
		}
		}
	}
	
	/// <summary>
	/// Deals Damage as physical near damage, and for non-immune targets spawns a pooled StunPoint
	/// that stuns for 2 seconds.
	/// </summary>
	void OnDesBullet(InforUnitBar target){
		MathP.PhysicNearDamage(Damage,target,false,true);
		if(!target.Properties.Immu){
		
		 StunPoint _stunPoint= ObjectPoolManager.CreatePooled(_AttackItem,target.transform.position,target.transform.rotation).GetComponent<StunPoint>();
		_stunPoint._StunTime=2;
		_stunPoint._IsBerseker=false;
		_stunPoint.Setup(null,target,null);
		}
	}
}
