// The start: boots the game in the host and reads a player's commands, one a line, from standard input.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// --platform Android: the game believes it runs there (ads, splash, cross-promotion, touches).
		int at = Array.IndexOf(args, "--platform");
		GameHost.Boot(at >= 0 && at + 1 < args.Length ? (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[at + 1], true) : RuntimePlatform.LinuxPlayer);
		foreach (string logged in Engine.Log) Console.Error.WriteLine("log: " + logged);
		Console.WriteLine("Game started. Commands: tap NAME | tap X Y | drag X1 Y1 X2 Y2 | key NAME | switchapp | type NAME TEXT | wait SECONDS | screen | show NAME | quit");
		Console.WriteLine(GameHost.ScreenListing());
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			int logged = Engine.Log.Count;
			string answer = GameHost.Run(line);
			for (int i = logged; i < Engine.Log.Count; i++) Console.Error.WriteLine("log: " + Engine.Log[i]);
			Console.WriteLine(answer);
		}
		return 0;
	}
}
