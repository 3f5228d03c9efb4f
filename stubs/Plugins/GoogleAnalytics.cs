// Stand-in for the GoogleAnalytics client add-on: every screen hit and event hit is written to the log instead of being sent.
using UnityEngine;

public enum GoogleAnalyticsHitType
{
	EVENT
}

public static class GoogleAnalytics
{
	public static readonly Tracker Client = new Tracker();

	public sealed class Tracker
	{
		private GoogleAnalyticsHitType _type;
		private string _category, _action, _label;
		private long? _value;

		public void SendScreenHit(string screenName)
		{
			Debug.Log("GoogleAnalytics screen hit: " + screenName);
		}

		public void CreateHit(GoogleAnalyticsHitType type)
		{
			_type = type;
			_category = _action = _label = null;
			_value = null;
		}

		public void SetEventCategory(string category) { _category = category; }
		public void SetEventAction(string action) { _action = action; }
		public void SetEventLabel(string label) { _label = label; }
		public void SetEventValue(long value) { _value = value; }

		public void Send()
		{
			Debug.Log("GoogleAnalytics " + _type + " hit: category='" + _category + "' action='" + _action
				+ "' label='" + _label + "'" + (_value.HasValue ? " value=" + _value.Value : ""));
		}
	}
}
