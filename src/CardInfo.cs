/*
 * Dismisses a shown card-info panel, telling the pause button to deselect first.
 */
using UnityEngine;

using UnityEngine.UI;
public class CardInfo : MonoBehaviour 
{
	public Font _Font;
	public Text[] _Content;
	public void DisableShow()
	{
		GameObject.Find("PauseButton").GetComponent<PauseGameBT>().ChoseBT(false);
		Destroy(gameObject);
	}
}
