// Stand-in for the mobile billing / ads / game-services add-on (the UM_* and SA_Singleton classes):
// billing always answers unpaid, ads only record what is shown, the game service reports connected and keeps submitted scores.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The instance here is a plain object made with new on first use, unlike the add-on's singleton
/// base, which lives as a component on a GameObject.
/// </summary>
public abstract class SA_Singleton<T> where T : SA_Singleton<T>, new()
{
	private static T s_Instance;
	public static T instance { get { return s_Instance ?? (s_Instance = new T()); } }
}

public class UM_InAppProduct
{
	public string id { get; private set; }
	internal UM_InAppProduct(string id) { this.id = id; }
}

public class UM_BillingConnectionResult
{
	public bool isSuccess { get; private set; }
	internal UM_BillingConnectionResult(bool isSuccess) { this.isSuccess = isSuccess; }
}

public class UM_PurchaseResult
{
	public bool isSuccess { get; private set; }
	public UM_InAppProduct product { get; private set; }
	internal UM_PurchaseResult(bool isSuccess, UM_InAppProduct product) { this.isSuccess = isSuccess; this.product = product; }
}

public class UM_InAppPurchaseManager : SA_Singleton<UM_InAppPurchaseManager>
{
	public static event Action<UM_BillingConnectionResult> OnBillingConnectFinishedAction;
	public static event Action<UM_PurchaseResult> OnPurchaseFlowFinishedAction;

	public bool IsInited { get; private set; }

	/// <summary>
	/// Reports a successful billing connection at once, inside this call; the real service connects
	/// to the store and answers later.
	/// </summary>
	public void Init()
	{
		Debug.Log("UM_InAppPurchaseManager.Init: billing connected");
		IsInited = true;
		var handler = OnBillingConnectFinishedAction;
		if (handler != null) handler(new UM_BillingConnectionResult(true));
	}

	/// <summary>
	/// Reports a failed purchase at once, inside this call, for any product id; no store purchase
	/// flow is opened.
	/// </summary>
	public void Purchase(string productId)
	{
		Debug.Log("UM_InAppPurchaseManager.Purchase(" + productId + "): unpaid");
		var handler = OnPurchaseFlowFinishedAction;
		if (handler != null) handler(new UM_PurchaseResult(false, new UM_InAppProduct(productId)));
	}
}

public class UM_AdManager : SA_Singleton<UM_AdManager>
{
	// Banner id -> visible.
	public readonly Dictionary<int, bool> Banners = new Dictionary<int, bool>();
	public int InterstitialsStarted;
	public int InterstitialsLoaded;
	public int InterstitialsShown;
	private int _nextBannerId = 1;

	public bool IsInited { get; private set; }

	public void Init()
	{
		Debug.Log("UM_AdManager.Init");
		IsInited = true;
	}

	public int CreateAdBanner(TextAnchor anchor)
	{
		int id = _nextBannerId++;
		Banners[id] = true;
		Debug.Log("UM_AdManager.CreateAdBanner(" + anchor + ") -> " + id);
		return id;
	}

	public void ShowBanner(int id)
	{
		Debug.Log("UM_AdManager.ShowBanner(" + id + ")");
		if (Banners.ContainsKey(id)) Banners[id] = true;
	}

	public void HideBanner(int id)
	{
		Debug.Log("UM_AdManager.HideBanner(" + id + ")");
		if (Banners.ContainsKey(id)) Banners[id] = false;
	}

	public void StartInterstitialAd()
	{
		InterstitialsStarted++;
		Debug.Log("UM_AdManager.StartInterstitialAd (" + InterstitialsStarted + ")");
	}

	public void LoadInterstitialAd()
	{
		InterstitialsLoaded++;
		Debug.Log("UM_AdManager.LoadInterstitialAd (" + InterstitialsLoaded + ")");
	}

	/// <summary>
	/// Only counts and logs; no ad is loaded or shown.
	/// </summary>
	public void ShowInterstitialAd()
	{
		InterstitialsShown++;
		Debug.Log("UM_AdManager.ShowInterstitialAd (" + InterstitialsShown + ")");
	}
}

public enum UM_ConnectionState
{
	CONNECTED
}

public class UM_GameServiceManager : SA_Singleton<UM_GameServiceManager>
{
	// (leaderboard id, score) in submission order.
	public readonly List<KeyValuePair<string, long>> SubmittedScores = new List<KeyValuePair<string, long>>();

	/// <summary>
	/// Always CONNECTED, with no sign-in taking place.
	/// </summary>
	public UM_ConnectionState ConnectionSate { get { return UM_ConnectionState.CONNECTED; } }

	public void SubmitScores(string leaderboardId, long score)
	{
		Debug.Log("UM_GameServiceManager.SubmitScores(" + leaderboardId + ", " + score + ")");
		SubmittedScores.Add(new KeyValuePair<string, long>(leaderboardId, score));
	}
}
