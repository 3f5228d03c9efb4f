/*
 * Hides itself at Start on non-mobile platforms; on mobile, ShowPlacement forwards to the
 * PlacementExample's ShowDivModPlacement.
 */
using UnityEngine;

public class Placement : MonoBehaviour {

    public PlacementExample _PlacementExample;

	// Use this for initialization
	void Start () {
        if(Application.isMobilePlatform == false)
        {
            gameObject.SetActive(false);
        }
	}

    public void ShowPlacement()
    {
        _PlacementExample.ShowDivModPlacement();
    }
}
