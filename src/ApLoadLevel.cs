/*
 * Swaps menu panels inside one scene. LoadMenu shows a target panel taken from menuNames, hides
 * the panel being left, destroys that panel's DestroyOnLoad objects, and shows the ad banner only
 * on certain menus. Awake plays the mobile intro once per session, and Start may jump from
 * mainMenu to the menu stored in PlayerData.menuLoad.
 */
using UnityEngine;
using System.Collections.Generic;

public class ApLoadLevel : MonoBehaviour
{
	public static bool ChangeScene;
	public FlashScreen _FlashScreen;
	public static bool ShowAdmob = true;
	public static bool StartUp = true;
	public string[] menuNames;
	List<Transform> menus = new List<Transform>();
	Component[] all;
	PlayerData data;
	string menuLoad;
	public UltimateMobileScripts _UltimateMobileScripts;
	public GameObject _RateBt;
	public SoundControl _SoundControl;
	public static bool PlaySpecicalLevel;

	void Awake()
	{
		Time.timeScale = 1;
		// Static fields outlive scene reloads, so clearing StartUp limits the intro to the first
		// load on a mobile device.
		if (StartUp&&Application.isMobilePlatform) {
			_FlashScreen.gameObject.SetActive(true);
			StartUp=false;
			_SoundControl.StartUp=true;
			_FlashScreen.RunIntro();
			// GetInt returns 0 when no value is stored, so ads default to on.
			if (PlayerPrefs.GetInt("ShowAdmob")==0) {
				ShowAdmob=true;
			}else{
				ShowAdmob=false;
			}
		}else{
			_FlashScreen.gameObject.SetActive(false);
		}
		if (!Application.isMobilePlatform) {
			_RateBt.SetActive(false);
		}
	}
	void Start()
	{
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        ChangeScene = false;
		// Passing true includes inactive children, so hidden panels are collected too.
		all = GetComponentsInChildren (typeof(Transform), true);
		foreach (Transform t in all) {
			foreach (string n in menuNames) {
				if (n == t.name) {
					menus.Add (t);
				}
			}
		}
		data = GameObject.Find ("PlayerCustom").GetComponent<PlayerData> ();
		menuLoad = data.menuLoad;
		if(menuLoad!="mainMenu"&&menuLoad!=null&&menuLoad!=string.Empty){
			LoadMenu("mainMenu",menuLoad,true);
		}
	}

	bool Delay;
	public void LoadMenu (string currentMenu, string targetMenu, bool auto) {
		// Manual calls are dropped for 0.5 s after the previous manual call; auto calls skip this
		// check and don't start the delay.
		if (!auto&&Delay) {
			return;
		}
		// GameObject.Find sees only active objects, so currentMenu must be active when this is
		// called.
		GameObject m = GameObject.Find(currentMenu);
		Component[] allChild = m.GetComponentsInChildren (typeof(Transform), true);
		foreach(Transform g in allChild){
			if(g.GetComponent<DestroyOnLoad>()){
				g.SendMessage("AtDestroy", SendMessageOptions.DontRequireReceiver);
				Destroy(g.gameObject);
			}
		}

		// If targetMenu equals currentMenu, the panel is shown and then hidden in the same pass,
		// so it ends hidden.
		foreach (Transform t in menus) {
			if (t.name == targetMenu) {
				t.gameObject.SetActive (true);
			}
			if (t.name == currentMenu) {
				if(currentMenu!="Intro"){
					data.previousMenu=currentMenu;
				}
				t.gameObject.SetActive (false);
			}
		}
		// Ads are initialized on the first qualifying switch only; PlayerData.Data.Ad records that
		// this has happened.
		if (targetMenu == "ChooseLevel" || targetMenu == "ShopingSkill" || (targetMenu == "ShopingUnit" && ShowAdmob)) {
			if (!PlayerData.Data.Ad) {
				PlayerData.Data._UltimateMobileScripts.InitAds();
				PlayerData.Data.Ad =true;
			}
			PlayerData.Data._UltimateMobileScripts.ShowBanner();
		}else{
			PlayerData.Data._UltimateMobileScripts.HideBanner();
		}
		GoogleAnalytics.Client.SendScreenHit(targetMenu);
        if (!auto)
        {
            Delay = true;
            Invoke("AllowLoad",0.5f);
        }
	}
    void AllowLoad() { Delay = false; }
	void Update()
	{
		if(PlayerData.Data._AchievementIdWait.Count!=0){
			PlayerData.Data._UltimateMobileScripts.HideBanner();
		}
	}
}
