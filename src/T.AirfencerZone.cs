/*
 * Fires four pooled AirfencerSkill bullets in a row in front of a hero. SetHeroSetting copies the
 * hero's tag plus "Bullet" and the hero's attack damage, puts the first spawn 4 units ahead and 4
 * up, then starts CreateBullet. CreateBullet spawns a bullet every 0.15 seconds, steps the spawn
 * point 1.7 units each time, and returns the zone to the pool after the fourth bullet.
 */
using UnityEngine;
using System.Collections;

public class AirfencerZone : MonoBehaviour {
	public GameObject Bullet;
	private Vector2 _startPos;
	private Quaternion _quaternion;
	private int _damage;
	private string _tag;

	void SetHeroSetting(Transform Hero){
		_tag = Hero.tag + "Bullet";
		_damage = Hero.GetComponent<UnitAttack>().damage;
		if (Hero.CompareTag ("Player")) {
			// Player heroes get a start point to the right (+x); all others get one to the left.
			_startPos = new Vector2(Hero.position.x +  4 , Hero.position.y + 4);
		} else {
			_startPos = new Vector2(Hero.position.x - 4, Hero.position.y + 4);
		}

		StartCoroutine ("CreateBullet");
	}

	IEnumerator CreateBullet() {
		int i = 4;
		while (i > 0) {
			yield return new WaitForSeconds (0.15f);
			AirfencerSkill _setting = ObjectPoolManager.CreatePooled (Bullet, _startPos, Quaternion.identity)
					.GetComponent<AirfencerSkill> ();
			_setting.tag = _tag;
			_setting._Damage = _damage;
			// The step direction follows this zone's own tag, e.g. a PlayerBullet zone starting at
			// x=4 spawns at 4, 5.7, 7.4 and 9.1.
			if (CompareTag ("PlayerBullet")) {
				_startPos.x += 1.7f ;
			} else if (CompareTag ("EnemyBullet")) {
				_startPos.x -= 1.7f ;
			}

			i -- ;
		}

		ObjectPoolManager.DestroyPooled (gameObject);
	}
}
