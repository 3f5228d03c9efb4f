/*
 * Freezes a unit for SkillPoint's lifetime: it tints the unit blue, adds a skill-stop, disables
 * its SpriteMelee and Animator, and spawns a pooled ice wall at height 2.12 that faces according
 * to the tag. OnDestroy reverses the unit changes only while the AIMove still exists, and always
 * pools the wall back.
 */
using UnityEngine;

public class IceFallPoint : SkillPoint {

	public GameObject IceWall;
	
	AIMove m;
	Animator ani;
	SpriteMelee me;
	GameObject _IceWall;
	
	// Use this for initialization
	
	protected override void Start () {
		m=GetComponent<AIMove>();
		Transform Ani =	transform.FindChild("Animations");
		ani = Ani.GetComponent<Animator>();
		me=Ani.GetComponent<SpriteMelee>();
		
		me.Blue(1);
		
		m.ChangeSkillTopMove(1);
		me.enabled=false;
		ani.enabled=false;
		if(CompareTag("Player")){
			_IceWall=ObjectPoolManager.CreatePooled(IceWall,new Vector2(transform.position.x,2.12f),new Quaternion(0,1,0,0));
		}else{
			_IceWall=ObjectPoolManager.CreatePooled(IceWall,new Vector2(transform.position.x,2.12f),new Quaternion(0,0,0,1));
		}
		
		base.Start();
	}
	
	void OnDestroy(){
		if(m){
			m.ChangeSkillTopMove(-1);
		me.Blue(-1);
			me.enabled=true;
			ani.enabled=true;
		}
		ObjectPoolManager.DestroyPooled(_IceWall);
		
	}
}
