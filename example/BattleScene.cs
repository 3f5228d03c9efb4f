// Scene "1", the battle, built in code: the objects the battle scripts look up by name, tag or inspector
// field, with only the inspector values they read and blank placeholder art.
using UnityEngine;
using static Kit;

public static partial class BattleScene
{
	public static void Build()
	{
	}
}
