/*
 * Button behaviour for leaving a screen. Load plays a sound, optionally clears the card selections
 * and saves. LoadMenuNoww then either swaps menus through ApLoadLevel or loads a scene.
 */
using UnityEngine;

public class LoadLevelBT : MonoBehaviour {
	
	public SoundControl tic;
	public string scenesName;
	public bool mustSave;
	public bool loadScene, startGame;
	
	public bool resetInventory = true;
	
	public GameObject LoadingScreen;
	public bool testSkipLV;
	
	private Vector2 oldScale, newScale;
	
	protected virtual void Load()
	{
		if(tic)
		{
			tic.PlayButton();
		}
		
		if(resetInventory)
		{
			PlayerData.Data.cardUnitUse.Clear();
			PlayerData.Data.cardSkillUse.Clear();	
		}
		
		if(mustSave)
		{
			SaveGame.Save();
		}
		
		LoadMenuNoww();

	}
	void LoadMenuNoww()
	{
		if(!loadScene)
		{
			ApLoadLevel _AppLoad = GameObject.Find("MenuControl").GetComponent<ApLoadLevel>();
			// The menu swap uses the parent object's name as the menu being left.
			_AppLoad.LoadMenu(this.transform.parent.name, scenesName, false);
		}
		else
		{	
			PlayerData.Data.menuLoad = scenesName;
			ApLoadLevel.ChangeScene = true;
			
			if(startGame)
			{
				if(this.LoadingScreen)
				{
					if(testSkipLV)
					{
						PlayerData.Data.skipTime = .5f;
					}
					else
					{
						PlayerData.Data.skipTime = 0.0f;
					}
					Instantiate(this.LoadingScreen);
					this.transform.parent.gameObject.SetActive(false);
				}
				else
				{
					// Without a loading screen, the scene named "1" loads directly; menuLoad still
					// holds scenesName.
					Application.LoadLevel("1");
				}
			}
			else
			{
				// Keeps the PlayerData object alive across the scene load.
				DontDestroyOnLoad(PlayerData.Data.gameObject);
				Application.LoadLevel("mainMenu");
			}
			
		}
		
	}
	
}
