using UnityEngine;

public class AndroidBack : MonoBehaviour {

	public LoadMenu _LoadMenu;

	void Update () {
		if(Application.platform == RuntimePlatform.Android){
			if(Achievement.Tutorial){
				// GetKey is true on every frame the key is held, so Load can run on several
				// frames.
				if(Input.GetKey(KeyCode.Escape)){
					// The back key is ignored while either cash popup clone exists.
					if(!GameObject.Find("Cash(Clone)") && !GameObject.Find("CashDiamon(Clone)")){
						_LoadMenu.Load();
					}
				}
			}
		}

	}
}
