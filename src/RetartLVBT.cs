/*
 * Runs the inherited Load with scenesName set to the currently loaded scene.
 */
using UnityEngine;

public class RetartLVBT : LoadLevelBT {

	protected override void Load()
	{
		scenesName = Application.loadedLevelName;
		base.Load();
	}
}
