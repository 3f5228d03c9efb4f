/*
 * Raises a unit's armour by a percent of its current armour while SkillPoint's lifetime runs,
 * optionally showing a pooled effect under the unit's first child. When an effect exists,
 * WailtDead delays removal so the effect's animation can play out, and OnDestroy then returns the
 * effect to the pool and takes the armour back.
 */
using UnityEngine;
using System.Collections;

public class BuffResPoint : SkillPoint {

public float AmountBuffFPercent;

	public GameObject _Effect;
	
	private InforUnitBar info;
	
	private float oldArmor;
	
	private float _armor;
	
	private GameObject _effect;
	
	private bool _isPlayer=true;
	
	public bool _ChangeSprite;
	private Animator _effectAnimator;
	
	
	protected override void Start () {
		info = GetComponent<InforUnitBar>();
		_gameObject=gameObject;
		// Armour 20 at 50 percent gives 10 after rounding, and OnDestroy subtracts that same
		// rounded value.
		_armor = info.armor*AmountBuffFPercent/100f;
		info._BuffArmor+=MathP.Rounding(_armor);
		if(_Effect){
			if(CompareTag("Enemy")){
				_isPlayer=false;
			}
			_effect = ObjectPoolManager.CreatePooled(_Effect,transform.position,Quaternion.identity);
			_effectAnimator=_effect.GetComponent<Animator>();
			_effectSpriteRenderer=_effect.GetComponent<SpriteRenderer>();
		if(_ChangeSprite){
			StartCoroutine("ChangeSprite");
		}
		_effect.transform.parent = transform.GetChild(0);
			_haveEffect=true;
		}
		base.Start();
		
	}
	GameObject _gameObject;
	bool _haveEffect;
	SpriteRenderer _effectSpriteRenderer;
	
	void FixedUpdate(){
		// This runs only for enemy units: the effect sprite is hidden while the unit is on layer
		// 12 and shown otherwise.
		if(_haveEffect && !_isPlayer){
			if(_gameObject.layer==12){
					_effectSpriteRenderer.enabled=false;
			}else{
					_effectSpriteRenderer.enabled=true;
			}
		}
		
	}
IEnumerator ChangeSprite(){
             yield return new WaitForSeconds(0.44f);
             
             _effectAnimator.SetBool("d",true);
}
	
	protected override void RepareToDead ()
	{
		if(_effect){
			StartCoroutine("WailtDead");
		}else{
			base.RepareToDead ();
		}
	}
	/// <summary>
	/// Destroys only this component after 1.267 s, and OnDestroy then does the cleanup.
	/// </summary>
	IEnumerator WailtDead(){
		
		
		yield return new WaitForSeconds(1.267f);
		Destroy(this);
				
				
	}
	void OnDestroy(){
		if(_effect && _effect.activeInHierarchy && !ApLoadLevel.ChangeScene){
			_effectSpriteRenderer.enabled=true;
			ObjectPoolManager.DestroyPooled(_effect);
			_effect=null;
		}
		info._BuffArmor-=MathP.Rounding(_armor);
	}
}
