/*
 * Shows the Shop on the same object as a read-only list of the player's own cards. The Shop stays
 * disabled until the first Update after this component is enabled. That Update fills a list with
 * the owned skill or unit card names, hands it to the Shop and enables it. OnDisable disables the
 * Shop, clears the list and rearms that first-Update load.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReadOnly : MonoBehaviour
{
	PlayerData data;
	Shop  shop;

	void Awake ()
	{
		data = GameObject.Find ("PlayerCustom").GetComponent<PlayerData> ();
		shop = GetComponent<Shop> ();
		shop.enabled = false;
	}

	void Update ()
	{
		if (enabled) {
			if(isStart){
				isStart = false;
				LoadData ();
				shop.enabled = true;
			}
		}
	}

	void OnDisable(){
		isStart = true;
		shop.enabled = false;
		storee.Clear();
	}


	private bool isStart = true;

	List<string> storee = new List<string> ();

	void LoadData ()
	{
		if (shop.isSkillShop) {
			// spell cards data
			foreach (MyCard card in data.mySkillCard) {
				storee.Add (card.cardName);
			}
		} else {
			// unit cards data
			foreach (MyCard card in data.myUnitCard) {
				storee.Add (card.cardName);
			}
		}
		shop.readOnly = true;
		shop.cardNames = storee;
	}
}
