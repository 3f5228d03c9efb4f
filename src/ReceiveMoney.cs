/*
 * Credits kill rewards: AddMoney adds the gold to MoneyControl, counts a kill in the Battlelog,
 * spawns the floating gold effect and refreshes the money text; lostUnit counts a lost unit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ReceiveMoney : MonoBehaviour
{
	public	MoneyControl money;
	public	Battlelog log;
	public TextDisplay _TextDisplay;

	public void AddMoney (int goldCount, int scoreCount)
	{
		money.CurrentMoney += goldCount;
		log.KillEnemy ();

		money.AddMoneyEffect (goldCount);

		money.BuyUnitDiaplay ();
	}

	

	IEnumerator DestroyGoldEffect (GameObject effect)
	{
		yield return new WaitForSeconds (1f);
		ObjectPoolManager.DestroyPooled (effect);

	}

	public void lostUnit ()
	{
		log.lost++;
	}
}
