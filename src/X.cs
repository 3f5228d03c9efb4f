/*
 * A button that, while it exists, blocks choosing on every ShopCard and turns off _OnGUI on the
 * first two PageNexPre components of each object. Both are restored when it is chosen or
 * destroyed. In scene "1", choosing it also calls ChoseBT(false) on the pause button.
 */
using UnityEngine;

public class X : EnableBT {

	PauseGameBT _pauseGameBT;

	protected override void Start () {

		_pauseGameBT = GameObject.Find("PauseButton").GetComponent<PauseGameBT>();

		Object[] _Gos = FindObjectsOfType(typeof(GameObject));
		foreach(GameObject _Go in _Gos){
			if(_Go.GetComponent<ShopCard>()){
				_Go.GetComponent<ShopCard>()._AllowChosse = false;
			}
			if(_Go.GetComponent<PageNexPre>()){
				// Assumes that any object with a PageNexPre holds at least two of them.
				PageNexPre[] _Pre= _Go.GetComponents<PageNexPre>();
				_Pre[0]._OnGUI = false;
				_Pre[1]._OnGUI = false;
			}
		}

		base.Start();
	}
	
	protected override void ChoseBT(){
		SwitchAble();
		if(Application.loadedLevelName == "1"){
			_pauseGameBT.ChoseBT(false);
		}

		Destroy(gameObject);
	}

	void SwitchAble(){
		Object[] _Gos = FindObjectsOfType(typeof(GameObject));
		foreach(GameObject _Go in _Gos){
			if(_Go.GetComponent<ShopCard>()){
				_Go.GetComponent<ShopCard>()._AllowChosse = true;
			}
			if(_Go.GetComponent<PageNexPre>()){
				PageNexPre[] _Pre= _Go.GetComponents<PageNexPre>();
				_Pre[0]._OnGUI = true;
				_Pre[1]._OnGUI = true;
			}
		}
	}

	void OnDestroy(){
		SwitchAble();
	}
}
