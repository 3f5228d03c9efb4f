// Scene "mainMenu", built in code: the objects the menu scripts look up by name, tag or inspector field,
// with only the inspector values they read and blank placeholder art.
using UnityEngine;

public static class MainMenuScene
{
	public static void Build()
	{
		var cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
	}
}
