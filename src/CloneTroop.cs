/*
 * Spawns a copy of its unit one step along its facing, 0.08 lower when the unit is attacking,
 * tinted red with zero damage, and destroys the copy when the lifetime ends.
 */
using UnityEngine;

public class CloneTroop : SkillPoint {

	public bool allowClone
	{get;set;}
	
	GameObject clone;
	
	float yOff;
	
	protected override void Start () {
		AIMove move = GetComponent<AIMove>();
		if(move.attacking){
			yOff=0.08f;
		}
		Vector2 cloneP = new Vector2(transform.position.x, transform.position.y-yOff);
		clone = Instantiate(gameObject, cloneP, transform.rotation) as GameObject;
		clone.transform.Translate(transform.right);
		clone.GetComponent<AIMove>().isClone = true;
		// The copy also carries this component, so removing it stops the clone from cloning itself
		// in turn.
		Destroy(clone.GetComponent<CloneTroop>());
		
		SetCloneInfor();
		
		base.Start ();
	}
	protected override void RepareToDead ()
	{
		Destroy(clone);
		Destroy(this);
		base.RepareToDead ();
	}
	
	void SetCloneInfor(){
		clone.GetComponentInChildren<SpriteRenderer>().color = Color.red;
		clone.GetComponent<UnitAttack>().damage= 0;
	}
}
