// Jobs J5-J8 through the host: the tutorial's menu side, level select and start, the shops, gem packs.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : HostTest
{
	PlayerData D { get { return PlayerData.Data; } }

	public ShopTests()
	{
		GameHost.Run("tap Slot1/Choose");
		GameHost.Run("type Slot1/NameInput Tester");
		GameHost.Run("tap Slot1/Create");
	}
	/// <summary>Two taps in a row on the same card: the host's double tap.</summary>
	static void DoubleTap(string name)
	{
		GameHost.Run("tap " + name);
		Tap(name);
	}

	/// <summary>The tutorial skipped (200 gold, the map); the cards unlocked and owned at level 1.</summary>
	void Skip(params string[] owned)
	{
		Tap("SkipTutorial");
		foreach (string c in owned.Where(c => !D.myUnitCard.Concat(D.mySkillCard).Any(m => m.cardName == c)))
		{
			(D._AllSkill.Contains(c) ? D.skillCardUnlocked : D.unitCardUnlocked).Add(c);
			(D._AllSkill.Contains(c) ? D.mySkillCard : D.myUnitCard).Add(new MyCard(c, 1));
		}
	}
	void OpenUnitShop(string level = "Level1")
	{
		Tap(level);
		Tap("PlayButton");
	}

	[Fact]
	public void TheTutorialStartsLevel998WithItsDecks()
	{
		Tap("PlayTutorial");
		GameHost.Wait(1);
		Assert.Equal("1", Application.loadedLevelName);
		Assert.Equal(998, D.levelToPlay);
		Assert.Equal(new[] { "skeleton_warrior", "skeleton_archer" }, D.cardUnitUse.Select(c => c.CardName));
		Assert.Equal("Arrow", Assert.Single(D.cardSkillUse).CardName);
		// A new profile owns the tutorial's cards, so the battle's card bar shows them.
		TaskBar bar = UnityEngine.Object.FindObjectOfType<TaskBar>();
		Assert.Equal(2, bar.allUnitCard.Count);
		Assert.Single(bar.allSpellCard);
	}

	[Fact]
	public void TheShopTutorialLetsOnlyThePointedCardBeChosenAndUnlocksTheStart()
	{
		Skip("skeleton_warrior", "skeleton_archer", "chamMau");
		// As the combat tutorial leaves a profile: played, the shop's still to come.
		Achievement.Tutorial = false;
		Achievement.TutorialCombat = true;
		D.unitCardUnlocked.Add("BossLifeStealer");
		OpenUnitShop();
		Tap("skeleton_warriorEvent(Clone)");
		Assert.DoesNotContain("CardName: SKELETON WARRIOR", Screen());
		Tap("BossLifeStealerEvent(Clone)");
		Assert.Contains("image Canvas/Point", Screen());
		Tap("BuyButton");
		// The buy button takes its pointer back.
		Assert.DoesNotContain("Canvas/Point", Screen());
		Tap("skeleton_warriorEvent(Clone)");
		Tap("UpgradeButton");
		Assert.Equal(2, D.myUnitCard.Single(c => c.cardName == "skeleton_warrior").level);
		foreach (string c in new[] { "skeleton_warrior", "skeleton_archer", "BossLifeStealer" }) DoubleTap(c + "Event(Clone)");
		Assert.Equal(3, D.cardUnitUse.Count);
		Assert.Null(GameHost.FindActive("Tutorial"));
		Tap("ChangePageButton");
		Assert.True(GameHost.FindActive("ShopCamera").GetComponent<StartLevel>().Lock);
		DoubleTap("chamMauEvent(Clone)");
		Assert.False(GameHost.FindActive("ShopCamera").GetComponent<StartLevel>().Lock);
		// Starting the level ends the played tutorial: the level plays without it.
		Tap("StartButton");
		Tap("NextButton");
		Tap("NextButton");
		GameHost.Wait(1);
		Assert.True(Achievement.Tutorial);
		Assert.Equal("1", Application.loadedLevelName);
		Assert.Null(GameHost.FindActive("TutorialCombat"));
	}

	[Fact]
	public void SkippingTheTutorialGives200GoldAndOpensTheLevelMap()
	{
		Tap("SkipTutorial");
		Assert.True(Achievement.Tutorial);
		Assert.Equal(2200, D.gold);
		Assert.Equal(2200, PlayerPrefsX.GetIntArray("blabla0")[0]);
		string screen = Screen();
		Assert.Contains("text Level1/Name: LEVEL 1", screen);
		Assert.Contains("text GoldBar/GoldText: 2200", screen);
	}

	[Fact]
	public void APickedLevelAndDifficultyStartThroughTheShopsAndTheIntroIntoScene1()
	{
		Skip("skeleton_warrior");
		Tap("Level1");
		Tap("Hard");
		Assert.Equal(1, D.levelToPlay);
		Assert.Equal(2, D.levelDifficult);
		Tap("PlayButton");
		DoubleTap("skeleton_warriorEvent(Clone)");
		Assert.Equal("skeleton_warrior", Assert.Single(D.cardUnitUse).CardName);
		Tap("ChangePageButton");
		Tap("StartButton");
		// Level 1 shows its intro first: two pictures, then the level.
		Assert.NotNull(GameHost.FindActive("Intro/NextButton"));
		Tap("NextButton");
		Tap("NextButton");
		GameHost.Wait(1);
		Assert.Equal("1", Application.loadedLevelName);
		Assert.Equal(1, D.levelToPlay);
	}

	[Fact]
	public void ALockedLevelAndAnUnearnedVeryHardCannotBePicked()
	{
		Skip();
		Assert.StartsWith("nothing named", GameHost.Run("tap Level2"));
		Tap("Level1");
		Assert.EndsWith("can't be used now", GameHost.Run("tap VeryHard"));
		Assert.Equal(1, D.levelDifficult);
	}

	[Fact]
	public void ACardIsReadBoughtUpgradedAndPutIntoTheDeckAndOut()
	{
		Skip("skeleton_warrior");
		D.myUnitCard.RemoveAll(c => c.cardName == "skeleton_archer");
		OpenUnitShop();
		Tap("skeleton_archerEvent(Clone)");
		string screen = Screen();
		Assert.Contains("text ShopingUnit/CardName: SKELETON ARCHER", screen);
		Assert.Contains("text POWER/Value:  : 10", screen);
		Assert.Contains("text POWER/Upgrade:  +1.2", screen);
		Assert.Contains("text buyBG/BuyPrice: 150", screen);
		Assert.Contains("sprite UnitShow/Animations", screen);

		Tap("BuyButton");
		Assert.Equal(2200 - 150, D.gold);
		Assert.Contains(D.myUnitCard, c => c.cardName == "skeleton_archer");
		Assert.Contains("skeleton_archer", PlayerPrefsX.GetStringArray("myUnitCardName0"));
		Assert.Contains("text Booth/skeleton_archer(Clone)info: LV : 1", Screen());

		// The warrior: level 1 costs 50 gold to upgrade.
		Tap("skeleton_warriorEvent(Clone)");
		int gold = D.gold;
		Tap("UpgradeButton");
		Assert.Equal(gold - 50, D.gold);
		Assert.Equal(2, D.myUnitCard.Single(c => c.cardName == "skeleton_warrior").level);
		Assert.Equal(new[] { 1, 2 }.Max(), PlayerPrefsX.GetIntArray("myUnitCardLevel0").Max());

		// From level 20 an upgrade is paid in gems: round(50 * 1.2^19 / 200) * 5 = 40.
		D.myUnitCard.Single(c => c.cardName == "skeleton_warrior").level = 20;
		Tap("skeleton_archerEvent(Clone)");
		Tap("skeleton_warriorEvent(Clone)");
		Assert.Contains("text upgradeBG/UpgradePrice: 40", Screen());
		int gems = D._GoldBuy;
		Tap("UpgradeButton");
		Assert.Equal(gems - 40, D._GoldBuy);
		Assert.Equal(21, D.myUnitCard.Single(c => c.cardName == "skeleton_warrior").level);

		// Two taps put a card into the deck; tapping its slot takes it out.
		DoubleTap("skeleton_warriorEvent(Clone)");
		Assert.Equal("skeleton_warrior", Assert.Single(D.cardUnitUse).CardName);
		Tap("Slot1");
		Assert.Empty(D.cardUnitUse);
	}

	[Fact]
	public void TooLittleGoldDisablesBuyAndTooFewGemsOpenTheGemPanel()
	{
		Skip();
		D.unitCardUnlocked.AddRange(new[] { "balistar", "BossFiresword" });
		D.gold = 1000;
		OpenUnitShop();
		Tap("balistarEvent(Clone)");
		Assert.EndsWith("can't be used now", GameHost.Run("tap BuyButton"));
		// The hero costs 2500 gems; the player has 2000.
		Tap("BossFireswordEvent(Clone)");
		Tap("BuyButton");
		Assert.NotNull(GameHost.FindActive("CashDiamon(Clone)"));
		Assert.DoesNotContain(D.myUnitCard, c => c.cardName == "BossFiresword");
		// With gems enough, the hero is bought and its price taken in gems.
		Tap("CashDiamon(Clone)/Back");
		D._GoldBuy = 3000;
		Tap("balistarEvent(Clone)");
		Tap("BossFireswordEvent(Clone)");
		Tap("BuyButton");
		Assert.Contains(D.myUnitCard, c => c.cardName == "BossFiresword");
		Assert.Equal(500, D._GoldBuy);
		Assert.Equal(1000, D.gold);
	}

	[Fact]
	public void GemsChangeIntoGold()
	{
		Skip();
		OpenUnitShop();
		Tap("AddGold");
		Tap("Trade10");
		Assert.Equal(1990, D._GoldBuy);
		Assert.Equal(2200 + 1000, D.gold);
		Assert.Equal(3200, PlayerPrefsX.GetIntArray("blabla0")[0]);
	}

	[Fact]
	public void AGemPackPurchaseIsUnpaidAndGrantsNothing()
	{
		Skip();
		Tap("AddGem");
		Tap("packgem199");
		Assert.Equal(2000, D._GoldBuy);
		Assert.True(ApLoadLevel.ShowAdmob);
		Assert.Contains(Engine.Log, l => l.Contains("packgem199") && l.Contains("unpaid"));
		Assert.Contains(Engine.Log, l => l.Contains("Product packgem199 purchase Failed"));
	}
}
