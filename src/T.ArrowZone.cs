/*
 * Arrow rain zone whose damage comes from the level of the Arrow skill card on the casting side.
 * Start looks up the card level, lifts the zone to y 8.3, runs the base setup, then aims the two
 * ArrowRain parts by target side. Only units caught in the first second are hit, because
 * DisableColliders then clears the targets and turns off the collider. Each hit unit takes the
 * base attack, then three physical hits 0.15 seconds apart.
 */
using UnityEngine;
using System.Collections;

public class ArrowZone : ZoneSkilVolume {
	public Sprite _SoundSprite;
	public ArrowRain[] _ArrowRain;
	public Collider2D _Collider;
	private InteractionControl _interrac;

	protected override void Start ()
	{
		_interrac = Camera.main.GetComponent<InteractionControl>();

		// Enemy zones read the level from the AI's skill list and player zones from the player's
		// card collection; if no Arrow entry is found, damage keeps its prior value.
		if (CompareTag ("EnemyZone")) {
			EnemyInstantiate ai = GameObject.Find ("baseE").GetComponent<EnemyInstantiate> ();
			foreach (EnemySkill item in ai.skills) {
				if( item._SkillName == "Arrow" ) {
					CardInventory _info = new CardInventory (item._SkillName, item._SkillLevel, true);
					damage = MathP.Rounding (_info.power);
					break;
				}
			}
		} else {

			PlayerData _data = GameObject.Find ("PlayerCustom").GetComponent<PlayerData> ();
			foreach (MyCard item in _data.mySkillCard) {
				if (item.cardName == "Arrow") {
					CardInventory _info = new CardInventory ("Arrow", item.level, true);
					damage = MathP.Rounding (_info.power);
					break;
				}
			}
		}


		transform.position = new Vector2(transform.position.x , 8.3f) ;

		base.Start ();
		// Arrows aimed at player units are turned a half turn about y and given a down-left
		// direction.
		if (_TargetTag == "Player") {
			transform.Rotate(0 , -180 , 0);
			_ArrowRain [0].Rolation = _ArrowRain [1].Rolation = new Quaternion (-0.4f, 0.9f, 0, 0);
			_ArrowRain [0].Direct = _ArrowRain [1].Direct = new Vector2 (-8, -8);
		} else {
			_ArrowRain [0].Rolation = new Quaternion (0, 0, -0.4f, 0.9f);
			_ArrowRain [1].Rolation = new Quaternion (0, 0, -0.4f, 0.9f);
		}
		StartCoroutine (DisableColliders ());
	}
	IEnumerator DisableColliders(){
		yield return new WaitForSeconds (1);
		targetUnit.Clear ();
		_Collider.enabled = false;
	}

	protected override void AttackOnTarget (InforUnitBar h)
	{
		if(! h.Properties.Building){
			base.AttackOnTarget (h);
			// The base attack may already have destroyed the unit, and Unity's null test catches
			// that.
			if(! h){
				return;
			}
			Vector3 _loca = h.transform.position;
			// A unit that one hit will kill (e.g. curHP 20, damage 25) gets a flash effect in
			// place of its own death effect.
			if(h.curHP <= damage){
				h.deadEffect = false ;
				_interrac.CreateFlashEffect(new Vector3 (_loca.x , _loca.y + 0.5f , -1),
				                            _SoundSprite);
			}

			StartCoroutine ("Damage" , h);

		}

	}

	IEnumerator Damage(InforUnitBar _h){
		// Three hits of the full damage, so a unit takes three times damage here on top of the
		// base attack.
		for (int i = 1; i <= 3 ; i ++) {
			yield return new WaitForSeconds (0.15f);
			MathP.PhysicRangeDamage (damage ,  _h , false , false);
			
		}
		
	}


}
