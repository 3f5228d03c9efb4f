/*
 * Spawns bone bullets above a landed tower. SetupTower stores a spawn point 2.97 above the tower,
 * a count of Rounding(5 + 0.2 × level) (level 5 gives 6), the side and the power, then starts
 * CreateSoul. CreateSoul spawns one pooled bullet every 0.25 seconds, passes each its level, side
 * and power, and destroys the zone after the last one.
 */
using UnityEngine;
using System.Collections;

public class TowerBoneZone : MonoBehaviour {
	public GameObject Bullet;
	private int _soulCount;
	private int _level;
	private bool _left;
	private Vector2 _createPos;
	private float _power;



	void SetupTower(TowerFallPoint info ){
		_createPos = new Vector2(info.transform.position.x, info.transform.position.y + 2.97f );
		_soulCount = MathP.Rounding(5 + 0.2f * info.TowerLevel  );
		_level = info.TowerLevel;
		_left = info.Left;
		_power = info.TowerPower;
		StartCoroutine ("CreateSoul");
	}

	IEnumerator CreateSoul(){
		while (_soulCount > 0) {
			_soulCount -- ;
			yield return new WaitForSeconds(0.25f);
			GameObject soul = ObjectPoolManager.CreatePooled(Bullet , _createPos , Quaternion.identity);
			// These values are set after pooling has enabled the bullet, which reads them only
			// later.
			TowerBoneBullet soulProper = soul.GetComponentInChildren<TowerBoneBullet>();
			soulProper.Level = _level ;
			soulProper.Left = _left;
			soulProper.Power = _power;
		}
		Destroy (gameObject);
	}
}
