/*
 * Wraps in-app purchases and ads. Purchase stores the product id in PlayerPrefs and starts the
 * purchase; the result handler credits gold, turns ads off after a first successful purchase,
 * refreshes the chosen shop card and saves. Every ad method acts only on mobile, and all but
 * HideBanner also need ApLoadLevel.ShowAdmob. InitAds should run first, since it creates the
 * banner id and sets the time the interstitial delay counts from.
 */
using System;
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using Random = UnityEngine.Random;

public class UltimateMobileScripts : MonoBehaviour
{
    private float _initTime;
    private int bannerID;

    private void Start()
    {
    }

    public void InitIAP()
    {
        // Handlers are subscribed only while the manager is not yet initialised, so later calls
        // add none.
        if (!UM_InAppPurchaseManager.instance.IsInited)
        {
            UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnBillingConnectFinishedAction;
            UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
            UM_InAppPurchaseManager.instance.Init();
        }
    }

    // khi kiá»ƒm tra káº¿t ná»‘i váº¥n Ä‘á» Ä‘Æ°á»£c hoÃ n thÃ nh
    private void OnBillingConnectFinishedAction(UM_BillingConnectionResult result)
    {
        // The connection handler removes itself after its first result, while the purchase handler
        // stays subscribed.
        UM_InAppPurchaseManager.OnBillingConnectFinishedAction -= OnBillingConnectFinishedAction;
        if (result.isSuccess)
        {
            Debug.Log("Connected");
        }
        else
        {
            Debug.Log("Failed to connect");
        }
    }

    // Khi mua thÃ nh cÃ´ng
    private void OnPurchaseFlowFinishedAction(UM_PurchaseResult result)
    {
        if (result.isSuccess)
        {
            Debug.Log("Product " + result.product.id + " purchase Success");
            string idP = result.product.id;
            if (idP == "packgem199")
            {
                // Each known pack adds a fixed amount to _GoldBuy and logs a Unity Analytics
                // transaction at its price. An unknown id credits nothing but still runs the steps
                // below.
                PlayerData.Data._GoldBuy = PlayerData.Data._GoldBuy + 1000;
                UnityAnalytics.Transaction("1.99 USD", 1.99m, "USD", null, null);
            }
            if (idP == "packgem499")
            {
                PlayerData.Data._GoldBuy = PlayerData.Data._GoldBuy + 3200;
                UnityAnalytics.Transaction("4.99 USD", 4.99m, "USD", null, null);
            }
            if (idP == "packgem1499")
            {
                PlayerData.Data._GoldBuy = PlayerData.Data._GoldBuy + 10000;
                UnityAnalytics.Transaction("14.99 USD", 14.99m, "USD", null, null);
            }
            if (idP == "packgem5999")
            {
                PlayerData.Data._GoldBuy = PlayerData.Data._GoldBuy + 50000;
                UnityAnalytics.Transaction("59.99 USD", 59.99m, "USD", null, null);
            }
            PlayerPrefs.SetString("InAppPurchaseProduct", null);

            // A first successful purchase sets the ShowAdmob pref to 1, hides the banner and
            // clears ApLoadLevel.ShowAdmob, which gates the other ad calls.
            if (PlayerPrefs.GetInt("ShowAdmob") == 0)
            {
                PlayerPrefs.SetInt("ShowAdmob", 1);
                PlayerData.Data._UltimateMobileScripts.HideBanner();
                ApLoadLevel.ShowAdmob = false;
            }

            if (Camera.main.GetComponent<Shop>())
            {
                Shop _Shop = Camera.main.GetComponent<Shop>();
                // Re-selects the shop card named by the Shop on the main camera, if that object
                // exists.
                if (GameObject.Find(_Shop._CardChosseName))
                {
                    GameObject.Find(_Shop._CardChosseName).GetComponent<ShopCard>().Chosse();
                }
            }
            Debug.Log(ApLoadLevel.ShowAdmob);
            SaveGame.Save();
        }
        else
        {
            Debug.Log("Product " + result.product.id + " purchase Failed");
        }
    }

    //áº¨n hiá»‡n quáº£ng cÃ¡o
    public void InitAds()
    {
        if (ApLoadLevel.ShowAdmob && Application.isMobilePlatform)
        {
            _initTime = Time.realtimeSinceStartup;
            if (!UM_AdManager.instance.IsInited)
            {
                UM_AdManager.instance.Init();
            }
            // The banner is anchored at upper right; ShowBanner and HideBanner reuse this
            // bannerID.
            bannerID = UM_AdManager.instance.CreateAdBanner(TextAnchor.UpperRight);
        }
    }

    public void HideBanner()
    {
        if (Application.isMobilePlatform)
        {
            UM_AdManager.instance.HideBanner(bannerID);
        }
    }

    public void ShowBanner()
    {
        if (ApLoadLevel.ShowAdmob && Application.isMobilePlatform)
        {
            HideBanner();
            UM_AdManager.instance.ShowBanner(bannerID);
        }
    }

    public void ShowFullScreenAds(int percent)
    {
        if (ApLoadLevel.ShowAdmob && Application.isMobilePlatform)
        {
            // Integer Random.Range returns 0 to 99, so a percent of 30 gives a 30% chance; 100 or
            // more always passes and 0 never does.
            if (Random.Range(0, 100) < percent)
            {
                // Interstitials are held back for 10 s after InitAds. A passing roll inside that
                // window shows nothing, while a failed roll shows the banner instead.
                if ((Time.realtimeSinceStartup - _initTime) > 10)
                {
                    UM_AdManager.instance.StartInterstitialAd();
                    UM_AdManager.instance.LoadInterstitialAd();
                    UM_AdManager.instance.ShowInterstitialAd();
                    UM_AdManager.instance.StartInterstitialAd();
                }
            }
            else
            {
                ShowBanner();
            }
        }
    }

    public void Purchase(string PRODUCT_ID)
    {
        PlayerPrefs.SetString("InAppPurchaseProduct", PRODUCT_ID);
        UM_InAppPurchaseManager.instance.Purchase(PRODUCT_ID);
    }
}
