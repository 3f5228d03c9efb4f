/*
 * Shields a unit against hitNumer hits for lifeTime seconds by setting _ShieldNumber and
 * BlockEffect on its InforUnitBar and attaching a pooled effect, which is flipped for Player
 * units. OnDestroy clears both fields and returns the effect to the pool.
 */
using UnityEngine;

public class BunnyGeneralPoint : MonoBehaviour {
	public float lifeTime;
	public int hitNumer;
	public GameObject _Effect;
	public GameObject _BlockEffect;
	
	public InforUnitBar info;
	Transform _transform;
	private GameObject _effect;
	// Use this for initialization
	void Start () {
		_transform=transform;
		if(CompareTag("Player")){
			_effect=ObjectPoolManager.CreatePooled(_Effect,_transform.position,new Quaternion(0,1,0,0));
		}else{
			_effect=ObjectPoolManager.CreatePooled(_Effect,_transform.position,new Quaternion(0,0,0,1));
		}
		_effect.transform.parent = _transform.GetChild(0);
		info = GetComponent<InforUnitBar>();
		info.BlockEffect=_BlockEffect;
		info._ShieldNumber=hitNumer;
		Destroy(this,lifeTime);
	}
	
	
	
	void OnDestroy(){
		if(info){
			info.BlockEffect=null;
if(_effect.activeInHierarchy){
			ObjectPoolManager.DestroyPooled(_effect);
}
			info._ShieldNumber=0;
		}
	}
}
