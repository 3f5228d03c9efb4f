/*
 * Drives a melee unit's attack loop through the Animator's "relax", "attackNow" and "type"
 * parameters. While AIMove reports attacking, Update starts Fires, and reload keeps the runs from
 * overlapping. Fires stops movement, plays phase A, calls UnitAttack.Fire unless _stopFire is
 * nonzero, and plays phase B. It may idle for a random time, then lets the unit move again.
 * BoggedDown/EndBoggedDown and ChangeAnimination use counters, so calls must be paired. Slow
 * scales timings and animator speed, and Blue/Green choose the tint colour.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class SpriteMelee : MonoBehaviour {

	public AnimationClip attack;
	public AnimationClip attack2;

	[HideInInspector]
	public float _originPosY;
	public bool firstHit { get; set; }
	public int _stopFire { get; set; }
	public int _stopAnimination { get; set; }
	public float _Percent=100;
	public float idieTime;
	public SpriteRenderer HealthBar { get; set; }
	public SpriteRenderer HealthBarBG { get; set; }
	int _BlueColor;
	int _GreenColor;
	[HideInInspector]
	public bool _InGame=true;
	[HideInInspector]
	public int atkRandomMin= 1;
	[HideInInspector]
	public int atkRandomMax= 100;

	bool reload;
	Animator ani;
	AIMove move;
	UnitSkill unitSkill;
	public bool affterSkill{get;set;}

	UnitAttack _unitAttack;

	float attackLenghA;
	float attackLenghB;

	SpriteRenderer show;
	Transform parent;
	int _boggedDown;
	bool _simpleAttack;
	Color _BGColor;

	void Awake(){
		// Remembers the starting local height.
		_originPosY= transform.localPosition.y;

	}

	public void Start(){

		// Without a second clip the "type" parameter is never set.
		if(attack2){
			_simpleAttack= false;
		}else{
			_simpleAttack= true;
		}

		parent= transform.parent;

		ani= GetComponent<Animator>();



		if(GetComponentInParent<UnitSkill>()){
			unitSkill=GetComponentInParent<UnitSkill>();
		}

		// Units whose parent is not tagged "Player" are turned 180 degrees about Y to face the
		// other way.
		if(!parent.CompareTag("Player")){
		Quaternion q= Quaternion.identity;
		q.eulerAngles= new Vector3(0f,180f,0f);

		transform.parent.rotation= q;
		}

		//unit not in game, will allways in idle
		if(!_InGame){

		Idie();

		}else{


		//how long will Attack ?
		attackLenghA= attack.length/100 * _Percent;
		// Example: a 0.8 s clip at _Percent 50 gives 0.4 s before the hit and 0.4 s after; at 100
		// the whole clip comes first.
		attackLenghB= attack.length- attackLenghA;


		ani.SetBool("relax",false);
		ani.SetBool("attackNow",false);

		//UnitAttack
		_unitAttack= parent.GetComponent<UnitAttack>();

		move= parent.GetComponent<AIMove>();

		//BG
		show= GetComponent<SpriteRenderer>();
		_BGColor= show.color;
		}

	}

	void Update(){


		//unit in game
		if(_InGame){

		// reload stays true for the whole coroutine, so only one Fires runs at a time.
		if(  move.attacking == true && reload == false  &&  affterSkill == false)
		{
		StartCoroutine(Fires());
		}


		}
	}

	//- + anim
	public void ChangeAnimination(int plush){
	
		// A counter: +1, +1, -1 leaves the animator disabled, and it only re-enables at zero or
		// below.
		_stopAnimination+= plush;

		if(ani){
			//no animation
			if(_stopAnimination > 0){
				ani.enabled= false;
			}else{
				ani.enabled= true;
			}
		
		}
	
	}





	//create by touch ball monster skill
	public void Slow(bool slow){

		if(slow == true){

			if(unitSkill){
			unitSkill.Slow(2);
			}

			// Slow(true) doubles every wait and halves the animator speed; Slow(false) undoes one
			// such call.
			attackLenghA= attackLenghA * 2;
			attackLenghB= attackLenghB * 2;
			idieTime	= idieTime * 2;


			ani.speed= ani.speed/2;
			
		}else{

			if(unitSkill){
			unitSkill.Slow(0.5f);
			}

			attackLenghA= attackLenghA/2;
			attackLenghB= attackLenghB/2;
			idieTime	= idieTime/2;
			ani.speed= ani.speed *2;

			
		}
	}

	//Idie , no attack
	public void Idie(){
		ani.SetBool("attackNow",true);

		if(!_simpleAttack){
		// Type 50 is set only when a second attack clip exists.
		ani.SetInteger("type",50);
		}

		ani.SetBool("relax",true);
	}

	//gian ngắt 
	public void BoggedDown(){
		_boggedDown++;

		// Mid-attack the animation is left alone; Fires checks _boggedDown itself.
		if(move.attacking && !reload && !affterSkill){}
		else{
		ani.SetBool("relax",true);
		ani.SetBool("attackNow",true);
		}
	}
	public void EndBoggedDown(){
		_boggedDown--;

		if(move.attacking && !reload && !affterSkill){
			ani.SetBool("relax",false);
			ani.SetBool("attackNow",true);
			if(!_simpleAttack){
			ani.SetInteger("type",UnityEngine.Random.Range(atkRandomMin,atkRandomMax));
			}

		}else{
			ani.SetBool("relax",false);
			ani.SetBool("attackNow",false);
		}
	}

	//execute fire 1, >stun< fire2, stun 
	//attack in 1 hit
	IEnumerator Fires(){
		reload= true;

		move.moveNow= false;
		//finish change attack anim 

		if(_boggedDown > 0){
		ani.SetBool("relax",false);
		}

		ani.SetBool("attackNow",true);

		if(!_simpleAttack){
		int randomAtk= UnityEngine.Random.Range(atkRandomMin,atkRandomMax);
		ani.SetInteger("type",randomAtk);
		}

		
		//attack Phrase A
		yield return new WaitForSeconds(attackLenghA);
		
		//attack - create bull or sync damage, if player hit while attacking, attack will cancel
		if(_stopFire == 0){
			_unitAttack.Fire();
		}
		
		//attack Phrase B
		yield return new WaitForSeconds(attackLenghB);

		//let idie happend, if unit still in air battle. Not happend if unit is on the way or in windmill battle
		if(move.attacking){		
		if(!_simpleAttack){
		ani.SetInteger("type",-1);
		}

		///anim bien cho mieng
		ani.SetBool("relax",true);



		//delay attack logn hay ngan
		if(idieTime >= 0.1f){
		yield return new WaitForSeconds(UnityEngine.Random.Range(idieTime-0.5f,idieTime+0.5f));
		}
		}

		//Execute move now
		ani.SetBool("relax",false);
		// Movement is restored whether or not the idle pause happened.
		move.moveNow= true;
		
		if(_boggedDown > 0){
			ani.SetBool("relax",true);
		}else
		{
		ani.SetBool("attackNow",false);
		}

		reload= false;
		
	}


	IEnumerator ChangeColor(){
		yield return new WaitForSeconds(0.5f);
		// Applies the chosen tint half a second later.
		show.color= _BGColor;
	}
	public void Blue(int c ){
		// The current alpha is carried over so tints never change transparency.
		_BGColor.a= show.color.a;

		Color cl= _BGColor;
		_BlueColor+= c;
		if(_BlueColor> 0){
			_BGColor= new Color(0,1,1,cl.a);
		}else{
			Color originC = Color.white; 
			originC.a= cl.a;
			_BGColor=  originC;
		}
	}
	public void Green(int c ){
		_BGColor.a= show.color.a;

		Color cl= _BGColor;
		_GreenColor+= c;
		// Blue takes precedence: green is applied, or cleared to white, only while the blue count
		// is zero.
		if( _BlueColor == 0 && _GreenColor> 0){
			_BGColor= new Color(0.345098f,1,0.345098f,cl.a);
		}else if( _BlueColor == 0){
			Color originC = Color.white; 
			originC.a= cl.a;
			_BGColor=  originC;
		}
	}
}
