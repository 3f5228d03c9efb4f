/*
 * Hero skill that shakes the ground, drops pooled coffins near the hero, then returns itself to
 * the pool. The coffin count grows with hero level. Each coffin lands at a random x within 8 units
 * on one side of the hero, takes this zone's tag, and is activated with the hero's InforUnitBar.
 */
using UnityEngine;

public class AnubisZone : MonoBehaviour {
	public int _CoffinNumber;
	public GameObject _Coffin;
	private Quaternion _coffinRo;
	private Vector3 _coffinPos;
	 void SetHeroSetting(Transform hero) {
		// e.g. level 20 gives 3 + 3 = 6 coffins; any value set on the public field is overwritten
		// here.
		_CoffinNumber = MathP.Rounding (3 + 0.15f * hero.GetComponent<InforUnitBar>().level) ;
		GameObject.Find("BG").GetComponent<Ground>().Earthquake(1);
		_coffinRo = hero.rotation;

		float _gap = 1;
		while (_CoffinNumber > 0) {
			_CoffinNumber --;
			// PlayerBullet zones place coffins at lower x than the hero, all others at higher x.
			if(CompareTag ("PlayerBullet")){
				_coffinPos = new Vector3 ( hero.position.x - UnityEngine.Random.Range(0f , 8f) , 2.962f , _gap);
			}else{
				_coffinPos = new Vector3 (hero.position.x + UnityEngine.Random.Range(0f, 8f) , 2.962f , _gap);
			}
			// z rises by 0.01 per coffin, so no two coffins share a depth.
			_gap += 0.01f;
			AnubisCoffinSkill _coffinInstantiate = ObjectPoolManager.CreatePooled (_Coffin , _coffinPos , _coffinRo).GetComponent<AnubisCoffinSkill>();
			_coffinInstantiate.gameObject.tag = tag;
			_coffinInstantiate.Active(hero.GetComponent<InforUnitBar>());
		}
		ObjectPoolManager.DestroyPooled (gameObject);
	}
}
