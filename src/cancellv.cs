/*
 * Choose destroys _Panel but is ignored for 0.15 seconds after Start. When this component is
 * destroyed, it sets allowMove on the CamControl of the object named lv.
 */
using UnityEngine;
using System.Collections;

public class cancellv : MonoBehaviour {

	public GameObject _Panel;

	public Transform parent;

	bool allow;

	void Start(){
		parent = GameObject.Find("lv").transform;
		StartCoroutine(AllowChoose());
		
	}

	IEnumerator AllowChoose(){
		yield return new WaitForSeconds(0.15f);
		allow = true;
	}

	public void Choose(){
		if(allow)
			ChoseBT();
	}
	
	void ChoseBT(){
		Destroy(_Panel);
	}

	void OnDestroy(){
		parent.GetComponent<CamControl>().allowMove = true;
	}
}
