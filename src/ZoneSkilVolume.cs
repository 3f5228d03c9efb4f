/*
 * A trigger-volume damage zone. Units with the target tag that enter while the zone is active are
 * collected in targetUnit and dropped when they exit. Attack calls AttackOnTarget on each of them,
 * either on a repeating timer or once for a one-shot zone. OnEnable starts the lifetime coroutine,
 * which calls SecondHalf at the midpoint; at the end it stops attacking, clears the list, and
 * returns the zone to the pool or destroys it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ZoneSkilVolume : BasicBullet
{
	public float _WaitTime = 2.5f;
	public string _TargetTag;
	public Quaternion _Direct{get;set;}
	protected List<InforUnitBar> targetUnit = new List<InforUnitBar> ();
	public float _DelayTime;
	protected bool _inCam = true;
	protected bool _oneShot;
	bool _Attacking;
	int test;

	protected virtual void Start ()
	{
		// A zone tagged EnemyZone swaps its target side and moves itself near the opposing front.
		if(CompareTag("EnemyZone")){
			SetAIPos();
			if(_TargetTag == "Player"){
				_TargetTag = "Enemy";
			}else{
				_TargetTag = "Player";
			}
		}

		if(!_oneShot){
			// The first attack comes after _DelayTime × _WaitTime, then every _DelayTime. For
			// example, 0.5 and 2.5 give a first hit at 1.25 s and then one every 0.5 s.
			InvokeRepeating ("Attack", _DelayTime * _WaitTime, _DelayTime);
		}else{
			Attack();
		}
	}

	protected virtual void Attack ()
	{
		if(_Attacking){
			foreach (InforUnitBar h in targetUnit)
			{
				AttackOnTarget (h);
			}
		}
	}

	/// <summary>
	/// OnEnable runs again each time a pooled instance is reused, which restarts attacking and the
	/// lifetime timer.
	/// </summary>
	protected override void OnEnable ()
	{
		_Attacking = true;
		StartCoroutine (Des ());	
	}

	IEnumerator Des ()
	{
		yield return new WaitForSeconds (lifeTime/2);
		SecondHalf();
		yield return new WaitForSeconds (lifeTime/2);
		_Attacking = false;
		// The list is cleared so a reused pooled instance starts with no leftover targets.
		targetUnit.Clear();
		if(isPool){
			ObjectPoolManager.DestroyPooled(gameObject);
		}else{
			Destroy(gameObject);
		}	
	}

	protected virtual void SecondHalf ()
	{
		
	}

	protected override void Update ()
	{
		float camd = Vector2.Distance (transform.position, Camera.main.transform.position);
		// _inCam is true while the zone is within 16 units of the camera.
		if (camd > 16f) {
			_inCam = false;
		} else {
			_inCam = true;
		}
	}
	
	protected virtual void OnTriggerEnter2D (Collider2D other)
	{
		if (other.GetComponent<InforUnitBar> () != null) {
			if (other.CompareTag (_TargetTag)) {
				if (_Attacking) {
					targetUnit.Add (other.GetComponent<InforUnitBar> ());
				}
			}
		}
	}
	
	protected virtual void OnTriggerExit2D (Collider2D other)
	{
		targetUnit.Remove (other.GetComponent<InforUnitBar> ());
	}

	protected virtual void AttackOnTarget (InforUnitBar h)
	{

	}

	protected virtual void SetAIPos(){
		Vector2 pos = Vector2.zero;
		Transform eBase = GameObject.Find("baseE").transform;
		// Casts a ray leftwards from the enemy base at height 1.3 against a layer mask, then
		// places the zone 4 units left of the hit while keeping its own y.
		RaycastHit2D eHit = Physics2D.Raycast(new Vector2(eBase.position.x, 1.3f), -Vector2.right, Mathf.Infinity, 4352);
		pos = new Vector2(eHit.point.x - 4f, transform.position.y);
		transform.position = pos;
	}

	void AI(int level){

	}
}
