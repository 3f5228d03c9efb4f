/*
 * Page button for the shop. It clears its own children, moves Shop.pageIndex one step forward or
 * back while the index is between 1 and 100, and rebuilds the shop.
 */
using UnityEngine;

public class PageNexPre : EnableBT {

	public bool isNext = true;
	protected override void ChoseBT ()
	{
		base.ChoseBT ();

		Shop shop = Camera.main.GetComponent<Shop>();
		// Going back from page 1 does nothing.
		if(shop.pageIndex == 1 && !isNext)
			return;

		foreach(Transform item in transform)
			Destroy(item.gameObject);
		if(shop.pageIndex > 0 && shop.pageIndex < 101){
			if(isNext) shop.pageIndex += 1;
			else shop.pageIndex -=1;
			shop.CreateShop();
		}

	}

}
