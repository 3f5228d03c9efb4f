/*
 * BuyHero raises curHero and HeroDie lowers it; neither checks maxHero.
 */
using UnityEngine;

public class HeroCount : MonoBehaviour {
	public int curHero;
	public int maxHero = 1;
	
	void BuyHero(){
		curHero ++;
	}
	
	void HeroDie(){
		curHero --;
	}
}
