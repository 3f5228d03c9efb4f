// What the host tests start from: a new run of the game on a PlayerPrefs file of its own; and a level entered
// with a deck, as StartLevel and the loading screen enter it.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public abstract class HostTest : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	protected HostTest(bool boot = true)
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
		if (boot) GameHost.Boot();
	}
	public virtual void Dispose() { File.Delete(prefs); }

	/// <summary>Scene "1" at a level and difficulty with these cards owned at level 1 and in the deck; returns on
	/// the frame the scene is built, before its Start.</summary>
	protected static void Enter(int level, int difficulty, string[] units, string[] spells = null, bool tutorialDone = true)
	{
		PlayerData d = PlayerData.Data;
		Achievement.Tutorial = tutorialDone;
		d.levelToPlay = level;
		d.levelDifficult = difficulty;
		foreach (string u in units) { d.myUnitCard.Add(new MyCard(u, 1)); d.cardUnitUse.Add(new CardUse(u, Kit.Blank(u))); }
		foreach (string s in spells ?? new string[0]) { d.mySkillCard.Add(new MyCard(s, 1)); d.cardSkillUse.Add(new CardUse(s, Kit.Blank(s))); }
		UnityEngine.Object.DontDestroyOnLoad(d.gameObject);
		Application.LoadLevel("1");
		Engine.Step(GameHost.Frame);
	}

	protected static InforUnitBar[] Units(string tag) { return UnityEngine.Object.FindObjectsOfType<InforUnitBar>().Where(u => u.type == InforUnitBar.Type.Unit && u.CompareTag(tag)).ToArray(); }
	protected static string Screen() { return GameHost.ScreenListing(); }
	protected static string Tap(string name) { string r = GameHost.Run("tap " + name); GameHost.Run("wait 0.6"); return r; }
	/// <summary>The player taps the lane at a world x (y 1).</summary>
	protected static void TapLane(float x)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(x, 1, 0));
		GameHost.Run(FormattableString.Invariant($"tap {p.x} {p.y}"));
	}
}
