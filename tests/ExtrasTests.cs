// Jobs J16-J20 through the host: achievements, sound and music, social and promotion, ads and analytics, debug tools.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ExtrasTests : HostTest
{
	/// <summary>
	/// Read anew on each use, so after GameHost.Boot it follows whatever PlayerData.Data then is.
	/// </summary>
	PlayerData D { get { return PlayerData.Data; } }

	/// <summary>
	/// No boot here, since each test boots through Start on the platform it needs.
	/// </summary>
	public ExtrasTests() : base(false) { }

	/// <summary>A new run on the platform (its splash played), and optionally a new profile with the tutorial skipped: the level map.</summary>
	static void Start(RuntimePlatform platform = RuntimePlatform.LinuxPlayer, bool toMap = true)
	{
		GameHost.Boot(platform);
		// Four seconds lets the splash finish before the title screen is used.
		GameHost.Wait(4);
		if (!toMap) return;
		Tap("Slot1/Choose");
		GameHost.Run("type Slot1/NameInput Tester");
		Tap("Slot1/Create");
		Tap("SkipTutorial");
	}

	[Fact]
	public void J16_AKillInBattleQueuesAnAchievementWhosePageClaimsItsRewardOnce()
	{
		Start();
		D.levelToPlay = D.levelDifficult = 1;
		D.myUnitCard.Add(new MyCard("skeleton_warrior", 1));
		D.cardUnitUse.Add(new CardUse("skeleton_warrior", null));
		// Keeps the profile's data alive across the load of scene "1".
		UnityEngine.Object.DontDestroyOnLoad(D.gameObject);
		Application.LoadLevel("1");
		GameHost.Wait(30);
		// The first enemy unit, not the enemy base; killing it gives the first kill of the run.
		InforUnitBar enemy = UnityEngine.Object.FindObjectsOfType<InforUnitBar>().First(u => u.type == InforUnitBar.Type.Unit && u.CompareTag("Enemy"));
		MathP.PhysicNearDamage(100000, enemy);
		GameHost.Wait(0.2f);
		Assert.Contains("text AchievementPopup/Content: FIRST BLOOD", Screen());
		Assert.Contains("achievement", AudioSource.Played);
		// The pop-up goes after a second.
		GameHost.Wait(1);
		Assert.DoesNotContain("AchievementPopup", Screen());
		// The unclaimed achievement is saved, so it is still there in the next run.
		Assert.Equal(new[] { "FIRST BLOOD" }, PlayerPrefsX.GetStringArray("achivementWait0"));

		// A new run: the profile brings the waiting achievement back; the level map leads to the page.
		GameHost.Boot();
		// Choosing the saved slot loads the profile; its tutorial is already skipped, so the level
		// map opens directly.
		Tap("Slot1/Choose");
		Assert.Contains("image lv/AchievementNotice", Screen());
		Tap("AchievementButton");
		Assert.Contains("text Row1/Title: FIRST BLOOD", Screen());
		Assert.Contains("image Row1/Background: waiting", Screen());
		int gold = D.gold;
		Tap("Row1/Claim");
		// FIRST BLOOD pays 100 gold and moves to the received list.
		Assert.Equal(gold + 100, D.gold);
		Assert.Contains("FIRST BLOOD", PlayerPrefsX.GetStringArray("achivementRecei0"));
		// A second claim is refused because the button is disabled, and the gold stays the same.
		Assert.EndsWith("can't be used now", GameHost.Run("tap Row1/Claim"));
		Assert.Equal(gold + 100, D.gold);
		Tap("NextPage");
		Assert.Contains("text Achievement/PageText: 2/7", Screen());
	}

	[Fact]
	public void ClaimableAchievementsAreListedByRewardAscending()
	{
		Start();
		// Rows 4 and 5 of the list reward 500 and 100 gold.
		D._AchievementIdWait.AddRange(new[] { "10000 KILL", "100000 KILL" });
		Tap("AchievementButton");
		// Sorted ascending by reward, 100000 KILL (100 gold) comes before 10000 KILL (500 gold).
		Assert.Contains("text Row1/Title: 100000 KILL", Screen());
		Assert.Contains("text Row2/Title: 10000 KILL", Screen());
	}

	[Fact]
	public void AnAchievementUnlocksOnceAndNotBeforeTheTutorialIsDone()
	{
		Start(toMap: false);
		D.ShowAchivementRunTimes("EARN 5 UNITS", false);
		// While the tutorial is not done, an unlock queues nothing.
		Assert.Empty(D._AchievementIdWait);
		Achievement.Tutorial = true;
		D.ShowAchivementRunTimes("EARN 5 UNITS", false);
		D.ShowAchivementRunTimes("EARN 5 UNITS", false);
		// The second call adds nothing, so the name appears only once.
		Assert.Equal(new[] { "EARN 5 UNITS" }, D._AchievementIdWait);
	}

	[Fact]
	public void J17_MusicAndSoundTurnOffAndOnAndTheFlagsStayInPlayerData()
	{
		Start(toMap: false);
		AudioSource music = GameHost.FindActive("Main Camera/Music").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Tap("MusicButton");
		Assert.Contains("text MusicButton/State: Off", Screen());
		Assert.False(D.enableMusic);
		Assert.False(music.isPlaying);
		Tap("SoundButton");
		Assert.Contains("text SoundButton/State: Off", Screen());
		// With sound off, opening Credits must play no clip at all.
		int heard = AudioSource.Played.Count;
		Tap("Credits");
		Assert.Equal(heard, AudioSource.Played.Count);
		Tap("CreditBackButton");
		Tap("MusicButton");
		Tap("SoundButton");
		// A second tap on each switch turns both flags back on and restarts the music.
		Assert.True(D.enableMusic && D.enableSound && music.isPlaying);
		Assert.Contains("text MusicButton/State: On", Screen());
	}

	[Fact]
	public void OnAPhoneTheSoundSwitchStopsAndRestartsTheSoundtrack()
	{
		Start(RuntimePlatform.Android, false);
		// On Android the soundtrack plays from SoundManager, and a single switch controls it.
		AudioSource track = GameObject.Find("SoundManager").GetComponent<AudioSource>();
		Assert.True(track.isPlaying);
		Tap("SoundSwitch");
		Assert.False(track.isPlaying);
		Assert.Contains("texture SoundSwitch: soundOff", Screen());
		Tap("SoundSwitch");
		Assert.True(track.isPlaying);
	}

	[Fact]
	public void J18_TheSocialTabClearsTheFreeGoldNoticeAndEachLikePaysOnceAndOpensItsPage()
	{
		Start(RuntimePlatform.Android);
		Assert.Contains("image lv/FreeGoldNotice", Screen());
		Tap("SocialTab");
		Assert.DoesNotContain("image lv/FreeGoldNotice", Screen());
		// Index 1 of this saved bool array records that the social tab was opened.
		Assert.True(PlayerPrefsX.GetBoolArray("blaBool0")[1]);
		int gold = D.gold;
		Tap("LikeFacebook");
		GameHost.Wait(1);
		Assert.Equal(gold + 200, D.gold);
		Assert.Equal("liked", GameHost.FindActive("LikePanel/LikeFacebook").GetComponent<Image>().sprite.name);
		// The app link and the web page are both opened.
		Assert.Contains("OpenURL fb://page/FACEBOOK_PAGE_ID", Engine.Log);
		Assert.Contains("OpenURL https://www.facebook.com/examplegame?fref=ts", Engine.Log);
		Tap("LikeFacebook");
		Tap("LikeTumblr");
		GameHost.Wait(1);
		// The total is 400 rather than 600, so the second Facebook tap paid nothing and only
		// Tumblr added 200.
		Assert.Equal(gold + 400, D.gold);
		Assert.Contains("OpenURL http://examplegame.tumblr.com/", Engine.Log);
		Assert.True(PlayerPrefsX.GetBoolArray("blaBool0")[3]);
	}

	[Fact]
	public void J18_OnAPhoneMoreGamesShowsTheBannerAndLinkReadFromTheFeed()
	{
		Start(RuntimePlatform.Android, false);
		Tap("MoreGames");
		// Half a second lets the feed and the banner image arrive.
		GameHost.Wait(0.5f);
		CrossPromotionAPI promotion = D._CrossPromotionAPI;
		Assert.Equal("http://127.0.0.1/more-games", promotion.GameLink);
		Assert.Contains("http://127.0.0.1/more-games", Engine.Log);
		Sprite banner = GameHost.FindActive("MoreGamePanel/PromotionBanner").GetComponent<Image>().sprite;
		Assert.EndsWith("/data/banner.png", banner.texture.name);
		Assert.Equal(680, banner.texture.width);
		Assert.Contains("image MoreGamePanel/PromotionBanner: file://", Screen());
	}

	[Fact]
	public void OffAPhoneMoreGamesRequestsNoBanner()
	{
		Start(toMap: false);
		Tap("MoreGames");
		Assert.NotNull(GameHost.FindActive("MoreGamePanel"));
		// Off a phone the panel opens but no feed is read, so there is no link.
		Assert.Null(D._CrossPromotionAPI.GameLink);
		Tap("MoreGameClose");
		Assert.Null(GameHost.FindActive("MoreGamePanel"));
	}

	[Fact]
	public void InAWebPlayerTheSiteLockRuns()
	{
		Start(RuntimePlatform.WindowsWebPlayer, false);
		// The site lock checks the page's domain by evaluating script in the web page.
		Assert.Contains(Engine.Log, l => l.StartsWith("ExternalEval") && l.Contains("'game.example'"));
	}

	[Fact]
	public void J19_OnAPhoneTheMapShowsABannerAndPlayBuyAndPlacementAreLoggedAndTheScoreSubmitted()
	{
		Start(RuntimePlatform.Android, false);
		Tap("Offers");
		// The placement is shown once on the title screen, before any profile exists.
		Assert.Equal(1, D._PlacementExample.placementsShown);
		Tap("Slot1/Choose");
		GameHost.Run("type Slot1/NameInput Tester");
		Tap("Slot1/Create");
		Tap("SkipTutorial");
		Assert.Contains("UM_AdManager.Init", Engine.Log);
		// Reaching the map sets up the ads, and the single banner registered is shown.
		Assert.True(UM_AdManager.instance.Banners.Values.Single());
		Assert.Contains("GoogleAnalytics screen hit: ChooseLevel", Engine.Log);
		D.unitCardUnlocked.Add("mummy");
		Tap("Level1");
		Tap("PlayButton");
		Assert.Contains("GoogleAnalytics EVENT hit: category='' action='PLAY_CAMPAIGN' label='BTN_START' value=1", Engine.Log);
		Tap("mummyEvent(Clone)");
		Tap("BuyButton");
		Assert.Contains("UnityAnalytics.CustomEvent Unit Buy {mummy=mummy}", Engine.Log);
		// Exactly one score is submitted, and it equals the gold spent, which the purchase makes
		// positive.
		var score = Assert.Single(UM_GameServiceManager.instance.SubmittedScores);
		Assert.Equal("leaderboard_highscore", score.Key);
		Assert.True(score.Value > 0 && score.Value == Achievement.GoldUsed);
	}

	[Fact]
	public void OffAPhoneNoAdIsAskedForAndThePlacementIsHidden()
	{
		Start();
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("UM_AdManager"));
		Tap("MapBack");
		// Off a phone the Offers placement is never made active on the title.
		Assert.Null(GameHost.FindActive("Offers"));
	}

	[Fact]
	public void J20_TheDebugToolsShowFramesLogAnswerTypedTextAndWipeTheSavedData()
	{
		Start(toMap: false);
		Tap("Credits");
		Tap("CreditBackButton");
		string screen = Screen();
		// 16.7 ms is 1000 / 60.
		Assert.Contains("text MenuCanvas/FPSText: 16.7 ms (60 fps)", screen);
		// ReporterGUI draws the log through the Reporter each GUI pass.
		Assert.Matches("label Reporter: .*GoogleAnalytics screen hit: Credit", screen);
		Assert.Contains("guitext mainMenu/TestDefault: 0", screen);
		Assert.Contains("guitext mainMenu/DebugP: 0 : unit", screen);
		Assert.StartsWith("<promotion><link>", GameObject.Find("TestAPI").GetComponent<TestAPI>().value);
		GameHost.Run("type CheatInbox gold99999");
		// The typed "gold99999" is kept to its first seven characters.
		Assert.Equal("gold999", GameObject.Find("CheatInbox").GetComponent<CheatInbox>().Parameter);
		Assert.Contains("textfield CheatInbox: gold999", Screen());
		Tap("Slot1/Choose");
		GameHost.Run("type Slot1/NameInput Tester");
		Tap("Slot1/Create");
		Assert.NotEmpty(PlayerPrefsX.GetStringArray("profileNames"));
		Tap("TitleCamera");
		// Tapping the title camera wipes the saved profiles.
		Assert.Empty(PlayerPrefsX.GetStringArray("profileNames"));
	}
}
