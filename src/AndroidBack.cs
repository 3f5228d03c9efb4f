using UnityEngine;

public class AndroidBack : MonoBehaviour {

	public LoadMenu _LoadMenu;

	void Update () {
		if(Application.platform == RuntimePlatform.Android){
			if(Achievement.Tutorial){
				// GetKeyDown is true on the frame the key goes down only, so Load runs once a press.
				if(Input.GetKeyDown(KeyCode.Escape)){
					// The back key is ignored while either cash popup clone exists.
					if(!GameObject.Find("Cash(Clone)") && !GameObject.Find("CashDiamon(Clone)")){
						_LoadMenu.Load();
					}
				}
			}
		}

	}
}
