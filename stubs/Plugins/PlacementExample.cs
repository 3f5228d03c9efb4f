// Stand-in for the PlacementExample ad-placement script: showing a placement only records and logs the call.
using UnityEngine;

public class PlacementExample : MonoBehaviour
{
	public int placementsShown;

	public void ShowDivModPlacement()
	{
		placementsShown++;
		Debug.Log("PlacementExample.ShowDivModPlacement (" + placementsShown + ")");
	}
}
