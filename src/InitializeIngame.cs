/*
 * Registers itself, and the EnemyInstantiate on the base named "baseE", with PlayerData in Awake,
 * so InforUnitBar can later read the bar sprites. It also keeps the screen awake, records the
 * start time, unloads unused assets and resets timeScale to 1, undoing a freeze left by a fallen
 * base, and clears ApLoadLevel.ChangeScene once the battle scene is loaded.
 */
using UnityEngine;

public class InitializeIngame : MonoBehaviour {
	
	public AudioClip _AchivementPing;
    public float _timeStart { get; set; }
	
	public Transform[] _Base = new Transform[2];

	public Texture2D BaseHealthBar;	
	public Texture2D BaseEHealthBar;
	public Sprite LeftUnitHealthBar;
	public Sprite RightUnitHealthBar;
	public Sprite LayoutUnitHealthBar;
	public GameObject EmptySprite;
    void Awake(){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		_timeStart = Time.time;
		Resources.UnloadUnusedAssets();
		
		PlayerData data = PlayerData.FindObjectOfType<PlayerData>();
		data.InitializeIngame = this;
		Time.timeScale = 1;
		ApLoadLevel.ChangeScene = false;
		foreach (Transform _base in _Base) {
			if(_base.name == "baseE"){
				data.EnemyInstantiate = _base.GetComponent<EnemyInstantiate>();
			}
		}
	}
	void OnApplicationQuit(){
		ApLoadLevel.ChangeScene = true;
	} 
}
