/*
 * Sets up the battle background on Awake. It passes the player's background id to every child
 * tileset and spawns the current level's base object under _BaseE. It also attaches an optional
 * effect prefab for that background to the main camera. Pause and resume messages switch camera
 * movement off and on for the main camera and for any child carrying a CamControl.
 */
using UnityEngine;

public class BGManager : MonoBehaviour {
	public Transform _BaseE;
	public Transform[] bgSkill;
	PlayerData data;
	CamControl cam;
	
	int BGId;

	NetworkManager _NetworkManager;
	HeroSkill _HeroSkill;
	
	void Awake () {
		data = GameObject.Find("PlayerCustom").GetComponent<PlayerData>(); 
		BGId = data.bgId;
		name = "BG";
		foreach(Transform Tiles in transform){
			// Every direct child must carry a TilesetGroud, since the component is used without a
			// check.
			Tiles.GetComponent < TilesetGroud>().BGId = BGId;
		}	
		// Level prefabs are looked up by level number; when none exists no base is spawned.
		GameObject levelPlay = Resources.Load("LevelAI/"+data.levelToPlay) as GameObject;
		if(levelPlay){
			LevelAI levelAI = levelPlay.GetComponent<LevelAI>();
			GameObject clone = (GameObject)Instantiate(levelAI._BaseObject);
			clone.transform.parent = _BaseE;
			clone.transform.localPosition = Vector2.zero;
		}

		// A background id without a matching effect prefab simply gets no effect.
		GameObject BGChalenge = Resources.Load("Evironment/Effect/"+BGId) as GameObject;
		
		if(BGChalenge){
			GameObject EffectBGClone = (GameObject)Instantiate(BGChalenge, BGChalenge.transform.position, BGChalenge.transform.rotation);
			EffectBGClone.transform.parent = Camera.main.transform;
		}else{
		}
	}

	void Start () {
	}
	void OnPauseGame(){
		cam = Camera.main.GetComponent<CamControl>();
		foreach(Transform tran in transform){
			if(tran.GetComponent<CamControl>()){
				tran.GetComponent<CamControl>().allowMove = false;
			}
		}
		cam.allowMove = false;
	}
	void OnResumeGame(){
		cam = Camera.main.GetComponent<CamControl>();
		foreach(Transform tran in transform){
			if(tran.GetComponent<CamControl>()){
				tran.GetComponent<CamControl>().allowMove = true;
			}
		}
		cam.allowMove = true;
	}
}
