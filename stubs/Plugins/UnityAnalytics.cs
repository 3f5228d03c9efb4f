// Stand-in for the UnityAnalytics add-on: custom events and transactions are written to the log instead of being sent.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			var parts = new List<string>();
			if (eventData != null)
				foreach (var pair in eventData) parts.Add(pair.Key + "=" + pair.Value);
			Debug.Log("UnityAnalytics.CustomEvent " + customEventName + " {" + string.Join(", ", parts) + "}");
		}

		public static void Transaction(string productId, decimal amount, string currency, string receiptPurchaseData, string signature)
		{
			Debug.Log("UnityAnalytics.Transaction " + productId + " " + amount.ToString(CultureInfo.InvariantCulture) + " " + currency);
		}
	}
}
