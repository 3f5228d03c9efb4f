// Stand-in for the Reporter in-game log viewer add-on: keeps the log messages it hears and draws them as GUI labels.
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
	public const int MaxKept = 500;
	private const float LineHeight = 20f;

	// Oldest first; at most MaxKept entries.
	public readonly List<string> messages = new List<string>();

	private void OnEnable()
	{
		Application.logMessageReceived -= OnLogMessage;
		Application.logMessageReceived += OnLogMessage;
	}

	private void OnDisable()
	{
		Application.logMessageReceived -= OnLogMessage;
	}

	private void OnLogMessage(string condition, string stackTrace, LogType type)
	{
		messages.Add(type + ": " + condition);
		if (messages.Count > MaxKept) messages.RemoveAt(0);
	}

	// Draws the newest messages that fit on the screen, one label per line.
	public void OnGUIDraw()
	{
		int fit = Mathf.Max(1, (int)(Screen.height / LineHeight));
		int first = Mathf.Max(0, messages.Count - fit);
		float y = 0f;
		for (int i = first; i < messages.Count; i++)
		{
			GUI.Label(new Rect(0f, y, Screen.width, LineHeight), messages[i]);
			y += LineHeight;
		}
	}
}
