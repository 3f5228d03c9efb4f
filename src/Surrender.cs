/*
 * Makes a unit switch sides for its lifetime: it sets the tag to Tag, the layer to 8, the AIMove
 * mask to 512 and the target tag to the old tag, turns the unit 180 degrees and adds an effect.
 * RepareToDead turns it back, restoring the tag and layer and setting the mask to 256 and the
 * target tag to Tag.
 */
using UnityEngine;

public class Surrender : SkillPoint {


	int oldLay;
	string oldTag;
	public string Tag{get;set;}
	public GameObject _Effect;
	public Vector3 posAdd{get;set;}
	AIMove ai;
	GameObject eff;

	protected override void Start () {
		dying=true;
		ai=GetComponent<AIMove>();
		oldTag = transform.tag;
		transform.tag = Tag;
		oldLay=transform.gameObject.layer;
		transform.gameObject.layer=8;
		ai.mask.value=512;
		ai.targetTag=oldTag;
		transform.Rotate(new Vector3(0,180,0));
	eff =	Instantiate(_Effect,transform.position,Quaternion.identity) as GameObject;
	Transform effeTransform = eff.transform;
		effeTransform.parent= transform.GetChild(0);
		effeTransform.Translate(posAdd);
		base.Start();
	}
	protected override void RepareToDead ()
	{
		transform.Rotate(new Vector3(0,-180,0));
		transform.tag = oldTag;
		transform.gameObject.layer=oldLay;
		
		ai.mask.value=256;
	
		ai.targetTag=Tag;
		Destroy(eff);
		base.RepareToDead ();
	}
}
