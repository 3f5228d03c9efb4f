/*
 * LoadMenu logs a warning, then runs the inherited Load sequence.
 */
using UnityEngine;

public class loadLevel: LoadLevelBT
{
	[HideInInspector]
    public int levelDifficult;
	public bool OnGUITam=true;
	
	public void LoadMenu()
	{
		Debug.LogWarning("tạm tạm tạm tạm tạm tạm tạm tạm");
		base.Load();
	}
}
