// Jobs J1-J4 through the host: start, profiles, save and reload, menus.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{

	/// <summary>
	/// Returns null when nothing active has this name, which the Null checks rely on.
	/// </summary>
	static GameObject Active(string name) { return GameHost.FindActive(name); }

	/// <summary>
	/// Unlike Tap, these commands do not wait afterwards.
	/// </summary>
	static void CreateProfile(string slot, string name)
	{
		GameHost.Run("tap " + slot + "/Choose");
		GameHost.Run("type " + slot + "/NameInput " + name);
		GameHost.Run("tap " + slot + "/Create");
	}

	[Fact]
	public void StartLoadsCardTablesAndAchievementsAndShowsThreeEmptySlots()
	{
		PlayerData d = PlayerData.Data;
		Assert.NotEmpty(d.AllUnits);
		// The unit card table follows the unit list in the same order, card for unit.
		Assert.Equal(d.AllUnits.Select(u => u.UnitName), d._UnitCardData.Select(c => c.cardName));
		Assert.Equal(d._AllSkill, d._SkillCardData.Select(c => c.cardName));
		Assert.Equal(12, d._UnitCardData.Single(c => c.cardName == "skeleton_warrior").costIngame);
		Assert.Equal(3, d._UnitCardData.Single(c => c.cardName == "skeleton_warrior").coolDown);
		Assert.Equal(MainMenuScene.AchievementNames, Achievement.Achievements.Select(a => a._Content));
		string screen = GameHost.ScreenListing();
		// A fresh start has three slots, each showing "New Game".
		Assert.Equal(3, screen.Split('\n').Count(l => l.Contains("Name: New Game")));
		Assert.Contains("texture Quit", screen);
	}

	[Fact]
	public void SplashPlaysOnAMobileStartThenTheMusic()
	{
		// The platform is set before the boot as well as passed to it.
		Application.platform = RuntimePlatform.Android;
		GameHost.Boot(RuntimePlatform.Android);
		Assert.NotNull(Active("FlashScreen/LogoStudio"));
		GameHost.Wait(2.1f);
		Assert.Null(Active("FlashScreen"));
		Assert.True(Active("Main Camera/Music").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void AProfileIsCreatedUnderATypedNameAndAnEmptyNameIsRefused()
	{
		GameHost.Run("tap Slot2/Choose");
		GameHost.Run("tap Slot2/Create");
		// With no name typed, Create saves nothing and leaves the name input open.
		Assert.Empty(PlayerPrefsX.GetStringArray("profileNames"));
		Assert.NotNull(Active("Slot2/NameInput"));
		GameHost.Run("type Slot2/NameInput Hero");
		GameHost.Run("tap Slot2/Create");
		// Three names are always stored, one per slot; Slot2 is index 1, matching
		// currentProfileIndex.
		Assert.Equal(new[] { "", "Hero", "" }, PlayerPrefsX.GetStringArray("profileNames"));
		Assert.Equal(1, PlayerData.Data.currentProfileIndex);
		Assert.Contains("text Slot2/Name: Hero", GameHost.ScreenListing());
		Assert.Contains("text Slot2/Gold: 2000", GameHost.ScreenListing());
		// A new profile is asked whether to play the tutorial.
		Assert.NotNull(Active("AskTutorial/PlayTutorial"));
	}

	[Fact]
	public void AProfileCanStillBeCreatedAfterTheCreditsWereOpenedMidCreate()
	{
		GameHost.Run("tap Slot1/Choose");
		GameHost.Run("tap mainMenu/Credits");
		GameHost.Run("tap Credit/CreditBackButton");
		// Leaving the half-finished create through Credits and Cancel must not block a later
		// create in another slot.
		GameHost.Run("tap Slot1/Cancel");
		CreateProfile("Slot2", "Late");
		Assert.Equal(new[] { "", "Late", "" }, PlayerPrefsX.GetStringArray("profileNames"));
	}

	[Fact]
	public void ASavedProfileComesBackWholeInANewRun()
	{
		CreateProfile("Slot1", "Keeper");
		PlayerData d = PlayerData.Data;
		d.gold = 1234; d._GoldBuy = 77; d.ArenaScore = 9;
		d.myUnitCard[1].level = 3;
		d.mySkillCard[0].level = 2;
		d.myLevelStar.Add(new LevelStar(3, 1) { _WinVeryHard = true });
		d.unitCardUnlocked.Add("balistar");
		d._AchievementReceived.Add("FIRST BLOOD");
		Achievement.Tutorial = true;
		Achievement.EnemyKilled = 42;
		Achievement.Achievements[2]._Status = true;
		// Everything set above is saved here; the boot below reads it back.
		SaveGame.Save();

		GameHost.Boot();
		Assert.Contains("text Slot1/Gold: 1234", GameHost.ScreenListing());
		Assert.Contains("text Slot1/Star: 4", GameHost.ScreenListing());
		GameHost.Run("tap Slot1/Choose");
		// Read again after choosing the slot, so the checks see the loaded profile.
		d = PlayerData.Data;
		Assert.Equal(new[] { 1234, 77, 9, 42 }, new[] { d.gold, d._GoldBuy, d.ArenaScore, Achievement.EnemyKilled });
		// myUnitCard[1] is the archer, hence level 3.
		Assert.Equal("skeleton_warrior:1,skeleton_archer:3", string.Join(",", d.myUnitCard.Select(c => c.cardName + ":" + c.level)));
		Assert.Equal("Arrow:2", string.Join(",", d.mySkillCard.Select(c => c.cardName + ":" + c.level)));
		Assert.True(d.myLevelStar.Single()._WinVeryHard);
		Assert.Equal(3, d.myLevelStar.Single()._LevelStar);
		// Only balistar was added here; the other three came with the new profile.
		Assert.Equal(new[] { "skeleton_warrior", "skeleton_archer", "BossLifeStealer", "balistar" }, d.unitCardUnlocked);
		Assert.Equal(new[] { "FIRST BLOOD" }, d._AchievementReceived);
		Assert.True(Achievement.Tutorial);
		Assert.True(Achievement.Achievements[2]._Status);
		Assert.False(Achievement.Achievements[3]._Status);
		// The saved profile has its tutorial done, so choosing it opens the level map.
		Assert.NotNull(Active("ChooseLevel"));
	}

	[Fact]
	public void AProfileIsDeletedOnlyAfterConfirming()
	{
		CreateProfile("Slot3", "Gone");
		GameHost.Run("tap SkipTutorial");
		// Rebooting shows the slot as a saved profile with its Delete button.
		GameHost.Boot();
		GameHost.Run("tap Slot3/Delete");
		GameHost.Run("tap DeleteProfileNow(Clone)/No");
		Assert.Equal("Gone", PlayerPrefsX.GetStringArray("profileNames")[2]);
		GameHost.Run("tap Slot3/Delete");
		GameHost.Run("tap DeleteProfileNow(Clone)/Yes");
		Assert.Equal(new[] { "", "", "" }, PlayerPrefsX.GetStringArray("profileNames"));
		// Deleting also clears the data saved under the slot's index, "2" for Slot3.
		Assert.Empty(PlayerPrefsX.GetStringArray("2"));
		Assert.Equal(3, GameHost.ScreenListing().Split('\n').Count(l => l.Contains("Name: New Game")));
	}

	[Fact]
	public void PanelsSwitchAndTheMenuToOpenSurvivesASceneReload()
	{
		GameHost.Run("tap Credits");
		Assert.NotNull(Active("Credit"));
		Assert.Null(Active("mainMenu"));
		GameHost.Run("tap CreditBackButton");
		Assert.NotNull(Active("mainMenu"));

		PlayerData kept = PlayerData.Data;
		// menuLoad names the panel the main menu opens once the scene is loaded.
		kept.menuLoad = "Credit";
		UnityEngine.Object.DontDestroyOnLoad(kept.gameObject);
		Application.LoadLevel("mainMenu");
		GameHost.Wait(0.2f);
		Assert.Same(kept, PlayerData.Data);
		// The reloaded scene leaves a single Data object, the kept one.
		Assert.Single(GameObject.FindGameObjectsWithTag("Data"));
		Assert.NotNull(Active("Credit"));
	}

	[Fact]
	public void TheMapsBackAndAchievementButtonsWorkAfterAShopVisitAndTheSlotsAreListedAnew()
	{
		CreateProfile("Slot1", "Shopper");
		GameHost.Run("tap SkipTutorial");
		// From another tab Back returns to the campaign tab.
		GameHost.Run("tap SpecialTab");
		GameHost.Run("tap ChooseLevel/BackButton");
		Assert.NotNull(Active("Campaign"));
		GameHost.Run("tap Level1");
		GameHost.Run("tap PlayButton");
		GameHost.Run("tap ShopingUnit/BackButton");
		GameHost.Run("tap AchievementButton");
		Assert.NotNull(Active("Achievement"));
		GameHost.Run("tap AchievementBack");
		GameHost.Run("tap ChooseLevel/BackButton");
		GameHost.Run("wait 0.5");
		Assert.NotNull(Active("mainMenu"));
		// The slots are listed anew, with the gold the skip paid.
		Assert.Contains("text Slot1/Gold: 2200", GameHost.ScreenListing());
	}

	[Fact]
	public void BackKeyLeavesTheShopAndTheMapAndOpensTheExitPanelOnTheTitleWhichQuits()
	{
		GameHost.Boot(RuntimePlatform.Android);
		GameHost.Wait(2.1f);
		CreateProfile("Slot1", "Back");
		GameHost.Run("tap SkipTutorial");
		GameHost.Run("tap Level1");
		GameHost.Run("tap PlayButton");
		// Escape in the shop goes back to the level map.
		GameHost.Run("key Escape");
		Assert.NotNull(Active("ChooseLevel"));
		// The half-second waits keep each Escape a separate press.
		GameHost.Run("wait 0.5");
		GameHost.Run("key Escape");
		Assert.NotNull(Active("mainMenu"));
		// From the map, Escape returns to the main menu without opening the exit panel.
		Assert.Null(Active("ExitPanel"));
		GameHost.Run("wait 0.5");
		GameHost.Run("key Escape");
		Assert.NotNull(Active("ExitPanel"));
		GameHost.Run("tap ExitYes");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void TheQuitButtonTakesATapInsideItsRectOnly()
	{
		HUBControl quit = Active("Quit").GetComponent<HUBControl>();
		// Five pixels left of the button's rect; r's y is flipped against Screen.height to get the
		// tap's coordinate.
		GameHost.Run(FormattableString.Invariant($"tap {quit.r.xMin - 5} {UnityEngine.Screen.height - quit.r.center.y}"));
		Assert.False(Engine.QuitRequested);
		GameHost.Run("tap Quit");
		Assert.True(Engine.QuitRequested);
	}
}
