/*
 * Behaviour that holds a MoneyControl reference; its Start and OnDestroy do nothing.
 */
using UnityEngine;

public class goblinstatue  : MonoBehaviour{
	
	public MoneyControl moneyControl;
	void Start () {}
	void OnDestroy(){
		
	}
}
