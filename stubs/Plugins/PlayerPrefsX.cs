// Stand-in for the PlayerPrefsX add-on: string, int and bool arrays kept in PlayerPrefs, so they survive a restart.
// Encodings (a missing key reads as an empty array):
//   strings: each element as "<length>:<text>", concatenated ("-1:" for null), so any character survives;
//   ints:    comma-separated, invariant culture;
//   bools:   one '1' or '0' per element.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class PlayerPrefsX
{
	/// <summary>
	/// Returns nothing in this stub, while the add-on's array setters return whether the array was
	/// stored.
	/// </summary>
	public static void SetStringArray(string key, string[] values)
	{
		var sb = new StringBuilder();
		foreach (string s in values)
		{
			if (s == null) { sb.Append("-1:"); continue; }
			sb.Append(s.Length.ToString(CultureInfo.InvariantCulture)).Append(':').Append(s);
		}
		PlayerPrefs.SetString(key, sb.ToString());
	}

	public static string[] GetStringArray(string key)
	{
		if (!PlayerPrefs.HasKey(key)) return new string[0];
		string data = PlayerPrefs.GetString(key);
		var list = new List<string>();
		int pos = 0;
		while (pos < data.Length)
		{
			int colon = data.IndexOf(':', pos);
			int len;
			if (colon < 0 || !int.TryParse(data.Substring(pos, colon - pos), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out len)
				|| len < -1 || colon + 1 + len > data.Length)
				throw new System.FormatException("PlayerPrefsX: key '" + key + "' does not hold a string array");
			if (len == -1) { list.Add(null); pos = colon + 1; continue; }
			list.Add(data.Substring(colon + 1, len));
			pos = colon + 1 + len;
		}
		return list.ToArray();
	}

	public static void SetIntArray(string key, int[] values)
	{
		var parts = new string[values.Length];
		for (int i = 0; i < values.Length; i++) parts[i] = values[i].ToString(CultureInfo.InvariantCulture);
		PlayerPrefs.SetString(key, string.Join(",", parts));
	}

	public static int[] GetIntArray(string key)
	{
		if (!PlayerPrefs.HasKey(key)) return new int[0];
		string data = PlayerPrefs.GetString(key);
		if (data.Length == 0) return new int[0];
		string[] parts = data.Split(',');
		var result = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			if (!int.TryParse(parts[i], NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out result[i]))
				throw new System.FormatException("PlayerPrefsX: key '" + key + "' does not hold an int array");
		}
		return result;
	}

	public static void SetBoolArray(string key, bool[] values)
	{
		var chars = new char[values.Length];
		for (int i = 0; i < values.Length; i++) chars[i] = values[i] ? '1' : '0';
		PlayerPrefs.SetString(key, new string(chars));
	}

	public static bool[] GetBoolArray(string key)
	{
		if (!PlayerPrefs.HasKey(key)) return new bool[0];
		string data = PlayerPrefs.GetString(key);
		var result = new bool[data.Length];
		for (int i = 0; i < data.Length; i++)
		{
			if (data[i] != '0' && data[i] != '1')
				throw new System.FormatException("PlayerPrefsX: key '" + key + "' does not hold a bool array");
			result[i] = data[i] == '1';
		}
		return result;
	}
}
