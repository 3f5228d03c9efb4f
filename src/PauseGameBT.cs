/*
 * Pauses and resumes a battle through Pause, which toggles. Pausing broadcasts OnPauseGame to
 * every GameObject, stops time, disables the pause button and can open a menu under Canvas whose
 * resume button calls ChoseBT again. Resuming broadcasts OnResumeGame, restores time, re-enables
 * the button and destroys the menu. Pause requests come from ChoseBT, from Escape on Windows
 * players, and from the app being backgrounded.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseGameBT : MonoBehaviour
{
	public InitializeIngame _InitializeIngame;
	public	GameObject dropDownMenuPause;
	public	Button _Button;
	public	UpgraBase bBase;
	private	bool isPause = false;

	public  bool exitDrop { get; set; }

	public bool IsPause {
		get { return isPause;}
	}

	private Texture2D pauTex;

	GameObject pauseMenu;

	Vector2 scaleOld;
	Vector2 ratioOld;

	CamControl cam1;

	PlayerData data;

	CamControl camControl;

	private bool _havePauseMenu;

	void Start ()
	{
		camControl = Camera.main.GetComponent<CamControl> ();
		data = GameObject.Find ("PlayerCustom").GetComponent<PlayerData> ();
	}

	void Update ()
	{
		if (Application.platform == RuntimePlatform.WindowsPlayer) {
			// GetKey is true every frame while Escape is held, but the isPause check keeps it from
			// toggling back; both _InitializeIngame._Base entries must be set and exitDrop must be
			// false.
			if (Input.GetKey (KeyCode.Escape) && !exitDrop && !isPause && _InitializeIngame._Base [0] && _InitializeIngame._Base [1]) {
				ChoseBT (true);
			}
		}
	}

	public void ChoseBT (bool showPauseMenu)
	{
		// Ignored while the camera is being dragged or when no PlayerData was found in Start.
		if (!data || camControl.drag)
			return;

		Pause (showPauseMenu);
	}

	public void Pause (bool showPauseMenu)
	{
		GameObject[] allObjects = (GameObject[])GameObject.FindObjectsOfType (typeof(GameObject)); 
		if (!isPause) {

			foreach (GameObject go in allObjects) {
				go.SendMessage ("OnPauseGame", SendMessageOptions.DontRequireReceiver);
			}

			Time.timeScale = 0;
			_havePauseMenu = true;
			isPause = true;

			if (showPauseMenu) {
				PlayerData.Data._UltimateMobileScripts.ShowFullScreenAds (50);
				pauseMenu = Instantiate (dropDownMenuPause) as GameObject;
				pauseMenu.transform.parent = GameObject.Find ("Canvas").transform;

				pauseMenu.transform.localPosition = Vector2.zero;
				pauseMenu.transform.GetChild (0).FindChild ("ButtonResume").GetComponent<Button> ().onClick.AddListener (() => {
					ChoseBT (true);
				});
			}

			_Button.interactable = false;

		} else {
			PlayerData.Data._UltimateMobileScripts.HideBanner ();
			_Button.interactable = true;
			foreach (GameObject go in allObjects) {
				go.SendMessage ("OnResumeGame", SendMessageOptions.DontRequireReceiver);
			}
			isPause = false;

			Time.timeScale = 1;
			_havePauseMenu = false;
			if (pauseMenu) {
				Destroy (pauseMenu.gameObject);
			}

		}
	}

	public void ContinueGameSK (SpriteHuB hero)
	{
		// Setting exitDrop stops Escape from pausing, and the pause button is disabled as well.
		exitDrop = true;
		_Button.interactable = false;
		hero.outGame = true;
	}

	void OnApplicationPause (bool pause)
	{

		// Backgrounding the app pauses it unless a pause menu, the award screen (named "Award" in
		// Medal.Start) or the defeat menu is already up; coming back changes nothing.
		if (pause && !_havePauseMenu && !GameObject.Find ("Award") && !GameObject.Find ("DropDownDefeat(Clone)")) {
			PlayerData.Data._UltimateMobileScripts.ShowFullScreenAds (30);
			Pause (true);
		}
	}

}
