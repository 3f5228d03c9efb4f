/*
 * For a Player unit, raises MoneyUp by the tower's rounded power and locks the GoblinStatue card;
 * for an enemy unit, increments GolbinTime on baseE. OnDestroy picks its branch by the same tag
 * check, so the tag must stay unchanged in between.
 */
using UnityEngine;

public class CreateGoldPoint : MonoBehaviour {

	public TowerFallPoint _TowerFallPoint;
	MoneyControl _moneycontrol;
	void Start () {
		if(CompareTag("Player")){
						print(GameObject.Find("MoneyInGame"));
			_moneycontrol=GameObject.Find("MoneyInGame").GetComponent<MoneyControl>();
			_moneycontrol.MoneyUp+=MathP.Rounding(_TowerFallPoint.TowerPower);
			card = GameObject.Find("GoblinStatue").GetComponent<SpellCard>();
			card.LimitSkill(true);
		}else{
			AI = GameObject.Find("baseE").GetComponent<EnemyInstantiate>();
			AI.GolbinTime ++;
		}
	}
	SpellCard card;
	EnemyInstantiate AI;
	void OnDestroy(){
		if(CompareTag("Player")){
			_moneycontrol.MoneyUp-=MathP.Rounding(_TowerFallPoint.TowerPower);
			
			card.LimitSkill(false);
		}else{
			AI.GolbinTime--;
		}
	}
}
