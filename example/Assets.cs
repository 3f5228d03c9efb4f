// The Resources assets, built in code: prefabs with only what the scripts read, and blank placeholder art.
using UnityEngine;

public static class Assets
{
	public static void Register()
	{
	}
}
