/*
 * Poisons a unit: it destroys any other Poisoned on the same unit, parents Effect to the unit,
 * tints it green, swaps the health bar sprite, and deals a tenth of damage as physical damage
 * every 0.4 s until CoolDown's timer ends it. OnDestroy skips restoring during a scene change.
 */
using UnityEngine;

public class Poisoned : MonoBehaviour {

	public float damage{get;set;}
	public Texture2D healthT{get;set;}
	public GameObject Effect{get;set;}
	
	private InforUnitBar health;
	
	private Sprite oldHealth;
	
	private bool green;
	
	void Start () {
		
		Poisoned[] poisons = GetComponents<Poisoned>();
		for(int i=0;i<poisons.Length;i++){
			if(poisons[i]!=this){
				DestroyImmediate(poisons[i]);
			}
		}
		Effect.transform.parent=transform.GetChild(0);
		health = GetComponent<InforUnitBar>();
		if(  transform.GetChild(0).GetComponent<SpriteMelee>()){
			green =true;
			GetComponentInChildren<SpriteMelee>().Green(1);
		}
		oldHealth=health.HealthTex;
		
		health.ChangeHealhBar(Sprite.Create(healthT,new Rect(0,0,healthT.width,healthT.height),new Vector2(0.5f,0.5f)));
		// The first tick is immediate; e.g. damage 50 gives 5 per tick, or 12.5 per second.
		InvokeRepeating("Poi",0,0.4f);
	}
	
	void Poi(){
		MathP.PhysicRangeDamage(damage/10.0f,health,false,false);
		
	}
	
	public void CoolDown(float timeLife){
		Destroy(this,timeLife);	
	}
	
	void OnDestroy(){
		if(!ApLoadLevel.ChangeScene && health){
			if(Effect)
			ObjectPoolManager.DestroyPooled(Effect);
			if(green){
				green=false;
				transform.GetChild(0).GetComponent<SpriteMelee>().Green(-1);	
			}
			health.ChangeHealhBar(oldHealth);
		}
	}
}
