/*
 * Freezes a unit for SkillPoint's lifetime: it tints the unit blue, adds a skill-stop, disables
 * its SpriteMelee and Animator, and spawns a pooled ice wall at height 2.12 that faces according
 * to the tag. OnDestroy reverses the unit changes only while the AIMove still exists, and always
 * pools the wall back.
 */
using UnityEngine;

public class IceFallPoint : SkillPoint {

	public GameObject IceWall;
	
	AIMove move;
	Animator animator;
	SpriteMelee melee;
	GameObject _IceWall;
	
	// Use this for initialization
	
	protected override void Start () {
		move=GetComponent<AIMove>();
		Transform animations =	transform.FindChild("Animations");
		animator = animations.GetComponent<Animator>();
		melee=animations.GetComponent<SpriteMelee>();
		
		melee.Blue(1);
		
		move.ChangeSkillTopMove(1);
		melee.enabled=false;
		animator.enabled=false;
		if(CompareTag("Player")){
			_IceWall=ObjectPoolManager.CreatePooled(IceWall,new Vector2(transform.position.x,2.12f),new Quaternion(0,1,0,0));
		}else{
			_IceWall=ObjectPoolManager.CreatePooled(IceWall,new Vector2(transform.position.x,2.12f),new Quaternion(0,0,0,1));
		}
		
		base.Start();
	}
	
	void OnDestroy(){
		if(move){
			move.ChangeSkillTopMove(-1);
		melee.Blue(-1);
			melee.enabled=true;
			animator.enabled=true;
		}
		ObjectPoolManager.DestroyPooled(_IceWall);
		
	}
}
