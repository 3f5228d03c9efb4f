// Jobs J9-J11, J14, J15 and the battle side of J5 through the host: scene "1" entered the way the loading
// screen does it, with PlayerData set as the level map leaves it.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test enters a battle through the inherited Enter helper, then drives it with host commands
/// (tap, drag, switchapp) and timed waits, and checks both component fields and the text listing
/// that Screen returns of what is active.
/// </summary>
public class BattleTests : HostTest
{

	/// <summary>
	/// Throws a null reference, failing the test, when no object of that name is found or it lacks
	/// the component.
	/// </summary>
	static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	/// <summary>
	/// Looked up again on each use, so after a scene change it reads the new scene's MoneyInGame.
	/// </summary>
	static MoneyControl Gold { get { return Find<MoneyControl>("MoneyInGame"); } }
	/// <summary>
	/// Cards are indexed in the order TaskBar on the main camera holds them, so 0 is the first card
	/// given to Enter.
	/// </summary>
	static UnitCard Card(int i) { return Camera.main.GetComponent<TaskBar>().allUnitCard[i]; }

	[Fact]
	public void J9_BattleSetsUpTheEnemyBaseTheCardBarGoldManaAndTheTimer()
	{
		// The second argument is the difficulty: other tests treat 1 as normal and 3 as very hard.
		Enter(1, 1, new[] { "skeleton_warrior", "skeleton_archer", "mummy", "sandshaman", "balistar", "Nozombie" });
		GameHost.Wait(1);
		string screen = Screen();
		Assert.Contains("sprite baseE/EnemyTower(Clone)", screen);
		Assert.Contains("sprite 1Ground/Tile1(Clone)", screen);
		// Five cards in the first column, the sixth waits behind the row switch.
		Assert.Contains("text Canvas/skeleton_warrior(Clone)info: 12", screen);
		Assert.DoesNotContain("Nozombie(Clone)info", screen);
		// The sixth card only shows once the row switch is tapped.
		GameHost.Run("tap ChangeRow");
		Assert.Contains("text Canvas/Nozombie(Clone)info: 10", Screen());
		Assert.Equal(600, Find<InforUnitBar>("baseE").maxHP);
		float gold = Gold.CurrentMoney;
		// Mana is set low so that the two second wait can show it back at 20.
		Camera.main.GetComponent<PlayerIngame>().currentMana = 10;
		GameHost.Wait(2);
		Assert.True(Gold.CurrentMoney > gold);
		// The gold label shows the rounded amount against the 500 cap.
		Assert.Contains("text MoneyInGame/MoneyText: " + MathP.Rounding(Gold.CurrentMoney) + "/500", Screen());
		Assert.Equal(20, Camera.main.GetComponent<PlayerIngame>().currentMana, 0);
		Assert.Contains("text Canvas/TimeRemain: 3:26", Screen());
		Assert.Contains("image MiniMap/CameraIcon(Clone)", Screen());
		// Dragging the lane to the left pans the camera toward the enemy.
		GameHost.Run("drag 900 225 300 225");
		Assert.True(Camera.main.transform.position.x > 10);
	}

	[Fact]
	public void J10_SummonedUnitsWalkFindEnemiesFightAndDieAndKillsPayGold()
	{
		Enter(1, 1, new[] { "skeleton_warrior", "skeleton_archer" });
		GameHost.Wait(0.5f);
		GameHost.Run("tap skeleton_warriorButton(Clone)");
		GameHost.Run("tap skeleton_archerButton(Clone)");
		Assert.Equal(2, Units("Player").Length);
		// Thirty seconds gives the two units time to reach the enemy side and trade blows.
		GameHost.Wait(30);
		Assert.Contains(Units("Enemy"), e => e.curHP < e.maxHP);
		Assert.Contains("DamageText(Clone)", string.Join(" ", Engine.AllSceneObjects().Select(g => g.name)));
		// Each hit's effect ends with its 1 s clip and its pool hands it out again, so a few serve the whole fight.
		Assert.InRange(Engine.AllSceneObjects().Count(g => g.name == "HitEffect(Clone)"), 1, 3);
		Battlelog battle = Find<Battlelog>("Battlelog");
		InforUnitBar enemy = Units("Enemy").First();
		// The chained assignment both sets the gold to 100 and records it, so the kill's pay can
		// be checked exactly.
		float gold = Gold.CurrentMoney = 100;
		// A 1000 point blow kills the enemy outright.
		MathP.PhysicNearDamage(1000, enemy);
		Assert.True(enemy.hadDie);
		Assert.Equal(gold + enemy.gold, Gold.CurrentMoney);
		Assert.Equal(1, battle.kill);
		Assert.Contains("text MoneyInGame/GoldText(Clone): +" + enemy.gold + "g", Screen());
	}

	[Fact]
	public void SummoningIsRefusedWithTooLittleGoldAndAtTheUnitCap()
	{
		Enter(1, 1, new[] { "skeleton_warrior" });
		GameHost.Wait(0.5f);
		// Eleven gold is one short of the card's cost of 12.
		Gold.CurrentMoney = 11;
		// The host reports the tap either way; the refusal shows only in the empty unit list.
		Assert.Equal("tapped skeleton_warriorButton(Clone)", GameHost.Run("tap skeleton_warriorButton(Clone)"));
		Assert.Empty(Units("Player"));
		Card(0).maxUnitBuy = 1;
		Gold.CurrentMoney = 100;
		// With the income stopped, 100 minus the cost of 12 leaves exactly 88.
		Gold.MoneyUp = 0;
		GameHost.Run("tap skeleton_warriorButton(Clone)");
		// The summon takes its cost of 12.
		Assert.Equal(88, Gold.CurrentMoney, 0);
		// Four seconds lets the card's cooldown end, so the button can be used again.
		GameHost.Wait(4);
		Assert.True(Card(0).GetCardButton().interactable);
		// This second summon is turned away by the cap of 1, and the card shows its Max mark.
		GameHost.Run("tap skeleton_warriorButton(Clone)");
		Assert.Single(Units("Player"));
		Assert.Contains("image skeleton_warriorButton(Clone)/Max: Max", Screen());
	}

	[Fact]
	public void DamageIsCutByArmourDefenceAndMagicResistanceAndAShieldBlocksOneHit()
	{
		Enter(1, 1, new string[0]);
		GameHost.Wait(0.5f);
		InforUnitBar b = Find<InforUnitBar>("base");
		b.armor = 20; b.defense = 10; b.magicRes = 50; b._ShieldNumber = 1;
		// The one shield absorbs this whole blow and is used up, so the health stays at 600.
		MathP.PhysicNearDamage(100, b);
		Assert.Equal(600, b.curHP);
		Assert.Equal(0, b._ShieldNumber);
		MathP.PhysicNearDamage(100, b);
		// With armour 20 and defence 10, a near blow of 100 costs 85 health here.
		Assert.Equal(515, b.curHP);
		MathP.PhysicRangeDamage(100, b);
		// A ranged blow of 100 costs 80 here, against 85 for the near one.
		Assert.Equal(435, b.curHP);
		MathP.MagicDamage(100, b);
		// With magic resistance 50, a magic blow of 100 costs 50.
		Assert.Equal(385, b.curHP);
		b.curHP = 10;
		// A blow larger than the health left stops at 0 and does not go below.
		MathP.MagicDamage(100, b);
		Assert.Equal(0, b.curHP);
		// The player's base has fallen: the defeat screen, and its buttons once the clip has played.
		GameHost.Wait(2);
		Assert.Contains("button DropDownDefeat(Clone)/Restart", Screen());
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void TheBaseUpgradeSpendsItsPriceAndRaisesTheIncomeAndTheCap()
	{
		Enter(1, 1, new[] { "skeleton_warrior" });
		GameHost.Wait(0.5f);
		// One hundred fifty gold covers the first upgrade's price of 100.
		Gold.CurrentMoney = 150;
		GameHost.Run("tap UpgraBase");
		// The price of 100 is paid (a few ticks of income since).
		Assert.InRange(Gold.CurrentMoney, 50, 62);
		Assert.Contains("/600", GameHost.FindActive("MoneyInGame/MoneyText").GetComponent<Text>().text);
		// The second upgrade waits for 200 gold; the income is 4 a tick now.
		Assert.Null(GameHost.FindActive("UpgraBase"));
		GameHost.Wait(4);
		Assert.Equal(4, Gold.MoneyUp);
		// The second upgrade lifts the cap from 600 to 800 and the income from 4 to 6 a tick.
		GameHost.Run("tap UpgraBase");
		Assert.Equal(800, Gold.MaxMoney);
		Assert.Equal(6, Gold.MoneyUp);
	}

	[Fact]
	public void StarsFollowTheBaseHealthLeftAndTheTimeTaken()
	{
		Enter(2, 1, new string[0]);
		GameHost.Wait(0.5f);
		Battlelog log = Find<Battlelog>("Battlelog");
		InforUnitBar b = Find<InforUnitBar>("base");
		// At full health and straight after the start, the level earns three stars.
		Assert.Equal(3, log.Medal());
		b.curHP = b.maxHP / 2;
		Assert.Equal(2, log.Medal());
		b.curHP = b.maxHP / 4;
		Assert.Equal(1, log.Medal());
		b.curHP = b.maxHP;
		// Moving the start time back 180 s makes the battle look 180 s long without waiting.
		log._timeStart -= 180;
		Assert.Equal(2, log.Medal());
		Assert.Equal(150, log.CompleteGold(2));
		Assert.Equal(120, log.StarGold(2, 2));
	}

	[Fact]
	public void J15_PauseStopsTimeAndEveryUnitAndResumeRestoresThem()
	{
		Enter(1, 1, new[] { "skeleton_warrior" });
		GameHost.Wait(0.5f);
		GameHost.Run("tap skeleton_warriorButton(Clone)");
		GameHost.Wait(1);
		Transform unit = Units("Player")[0].transform;
		GameHost.Run("tap PauseButton");
		// Position and gold are recorded once paused, so any later change would have to come from
		// the pause leaking.
		float x = unit.position.x, gold = Gold.CurrentMoney;
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("button Panel/ButtonResume", Screen());
		// The pause button is disabled while the pause menu is up.
		Assert.Contains("button Canvas/PauseButton (disabled)", Screen());
		GameHost.Wait(2);
		Assert.Equal(x, unit.position.x);
		Assert.Equal(gold, Gold.CurrentMoney);
		GameHost.Run("tap ButtonResume");
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("ButtonResume", Screen());
		GameHost.Wait(1);
		// One second of play must move the unit more than half a unit, which shows it is walking
		// again.
		Assert.True(unit.position.x > x + 0.5f);
		Assert.True(Gold.CurrentMoney > gold);
		// Leaving the app pauses the battle with its menu.
		GameHost.Run("switchapp");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("button Panel/ButtonResume", Screen());
	}

	[Fact]
	public void J11_WavesNewEnemyAlertHeroesAndEnemySpellsComeFromTheLevelData()
	{
		Enter(1, 3, new[] { "skeleton_warrior" });
		GameHost.Wait(7.5f);
		// Very hard: each step of difficulty adds 20% to the warrior's 120 health.
		Assert.Contains(Units("Enemy"), e => e.name == "skeleton_warrior" && e.maxHP == 168);
		GameHost.Wait(1.5f);
		Assert.Contains("button Canvas/NewEnemyAlert(Clone)", Screen());
		// Tapping the alert stops time and opens the info panel on the new enemy.
		GameHost.Run("tap NewEnemyAlert(Clone)");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("text info/Line1: skeleton_warrior", Screen());
		GameHost.Run("tap info");
		GameHost.Wait(0.5f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameHost.FindActive("info"));
		// Very hard brings a random hero after 80% of its card's cooldown.
		GameHost.Wait(20);
		// By now 7.5 + 1.5 + 0.5 + 20 = 29.5 s of waits have passed.
		Assert.Contains(Units("Enemy"), e => e.Properties.Boss);
		// The enemy's spell at 40 s: its card flashes on the alert and its zone comes down on the player's side.
		GameHost.Wait(10.6f);
		// With the further 10.6 s the waits reach 40.1 s, just past the spell's 40 s.
		Assert.Contains("CashSkillAlert: chamMauCard", Screen());
		Assert.Contains(Engine.AllSceneObjects(), g => g.tag == "EnemyZone");
	}

	[Fact]
	public void EveryLevelTheMapOffersStartsFromItsLevelDataAndLevelTwosHeroesStayEnemies()
	{
		// The level map is the scene the tests start in; each of its level buttons carries the
		// level number it opens.
		enablelv map = Engine.AllSceneObjects().Select(g => g.GetComponent<enablelv>()).First(m => m != null);
		foreach (int level in map.lv.Select(l => l.GetComponent<ShowPopup>().level).ToArray())
		{
			// Leaving a battle marks the scene change, as the battle's buttons do.
			ApLoadLevel.ChangeScene = true;
			Enter(level, 3, new string[0]);
			GameHost.Wait(1);
			// LevelAI is set only when that level's data was found.
			Assert.NotNull(Camera.main.GetComponent<TaskBar>()._EnemyInstantiate.LevelAI);
			Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception"));
			if (level != 2) continue;
			// Level 2's hero (at 60 s) and the very hard random heroes fight for the enemy, hunting the player's side.
			GameHost.Wait(61);
			Assert.Contains(Units("Enemy"), e => e.Properties.Boss);
			// Every enemy, heroes included, must hunt the player's side.
			Assert.All(Units("Enemy"), e => Assert.Equal("Player", e.GetComponent<AIMove>().targetTag));
		}
	}

	[Fact]
	public void OnNormalDifficultyNoRandomHeroComes()
	{
		// Thirty seconds covers the 29.5 s by which J11's very hard random hero had come.
		Enter(1, 1, new string[0]);
		GameHost.Wait(30);
		Assert.DoesNotContain(Units("Enemy"), e => e.Properties.Boss);
	}

	[Fact]
	public void J14_VictorySavesStarsUnlocksCardsPaysGoldAndAChest()
	{
		Enter(1, 1, new[] { "skeleton_warrior" });
		GameHost.Wait(0.5f);
		// The player's gold is recorded before the win, to check the victory's pay against it.
		int gold = PlayerData.Data.gold;
		InforUnitBar enemyBase = Find<InforUnitBar>("baseE");
		// The enemy base is left 5 health so that the next blow of 10 finishes it.
		enemyBase.curHP = 5;
		GameHost.Wait(10);
		// The last blow, as a unit's hit deals it.
		MathP.PhysicNearDamage(10, enemyBase);
		GameHost.Wait(0.1f);
		Assert.Equal(0f, Time.timeScale);
		PlayerData d = PlayerData.Data;
		// Level 1's record is the first entry and holds three stars, as the base took no damage.
		Assert.Equal(3, d.myLevelStar[0]._LevelStar);
		Assert.Contains("mummy", d.unitCardUnlocked);
		Assert.Contains("IceFall", d.skillCardUnlocked);
		Assert.Contains("BossLifeStealer", d.unitCardUnlocked);
		Battlelog log = Find<Battlelog>("Battlelog");
		// The pay is the kill count plus 125 and 150 plus half the remaining time, rounded.
		Assert.Equal(gold + log.kill + 125 + 150 + MathP.Rounding(log.timeRemain / 2), d.gold);
		GameHost.Wait(5);
		string screen = Screen();
		Assert.Contains("image UnlockedCards/Unlocked1: mummyCard", screen);
		Assert.Contains("button Chests/Chest2", screen);
		// The chest's draw (seed 3) is the 520 gold tier of level 1.
		UnityEngine.Random.seed = 3;
		gold = d.gold;
		GameHost.Run("tap Chest2");
		Assert.Contains("text Chests/ChestText: YOU HAVE FOUND <color=#E8E055>520</color> Gold", Screen());
		Assert.Equal(gold + 520, d.gold);
		GameHost.Wait(1.5f);
		GameHost.Run("tap MainMenu");
		GameHost.Wait(0.5f);
		Assert.Equal("mainMenu", Application.loadedLevelName);
		// The main menu is told to open on the level map.
		Assert.Equal("ChooseLevel", d.menuLoad);
	}

	[Fact]
	public void TimeRunningOutShowsTheDefeatScreenAndRestartPlaysTheLevelAgain()
	{
		Enter(1, 1, new[] { "skeleton_warrior" });
		// A 3 s limit runs out within the 5 s wait that follows.
		Find<Battlelog>("Battlelog")._TimeLimit = 3;
		GameHost.Wait(5);
		// The player's base is gone by the time the defeat screen shows.
		Assert.Null(GameObject.Find("base"));
		Assert.Contains("button DropDownDefeat(Clone)/MainMenu", Screen());
		GameHost.Run("tap Restart");
		GameHost.Wait(1);
		// The units left on the lane go with the old scene without fault.
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameHost.FindActive("DropDownDefeat(Clone)"));
		// The restarted level shows the card bar afresh.
		Assert.Contains("text Canvas/skeleton_warrior(Clone)info: 12", Screen());
	}

	[Fact]
	public void SurvivalAndArenaKeepTheirScores()
	{
		// Level 999 is the survival mode and 997 the arena.
		Enter(999, 1, new[] { "skeleton_warrior" });
		GameHost.Wait(0.5f);
		InforUnitBar home = Find<InforUnitBar>("base");
		// Huge health keeps the base standing through the 125 s wait.
		home.maxHP = home.curHP = 1000000;
		// The first wave grows a level every 40 s: past 120 s its enemies come at level 4 (with the 20% buff).
		GameHost.Wait(125);
		// Either enemy may be on the lane, so each one's level 4 health is accepted.
		Assert.Contains(Units("Enemy"), e => e.name == "skeleton_warrior" && e.maxHP == 187 || e.name == "Nozombie" && e.maxHP == 94);
		MathP.PhysicNearDamage(2000000, home);
		GameHost.Wait(5);
		// The score lies at the 125.5 s of waits since entry.
		Assert.InRange(PlayerData.Data.SurvivalScore, 124, 125);
		Assert.Contains("button Award/Restart", Screen());
		GameHost.Run("tap Restart");
		GameHost.Wait(1);
		// The arena: no income, but the starting gold summons a hero.
		Enter(997, 1, new[] { "BossLifeStealer" });
		GameHost.Wait(0.5f);
		GameHost.Run("tap BossLifeStealerButton(Clone)");
		Assert.Contains(Units("Player"), u => u.name == "BossLifeStealer");
		GameHost.Wait(10);
		MathP.PhysicNearDamage(5000, Units("Enemy")[0]);
		Assert.Contains("text Canvas/TimeRemain: 1", Screen());
		MathP.PhysicNearDamage(5000, Find<InforUnitBar>("base"));
		GameHost.Wait(0.5f);
		// The arena score is 1 after one enemy was killed before the base fell.
		Assert.Equal(1, PlayerData.Data.ArenaScore);
	}

	[Fact]
	public void InTheArenaAHerosCardIsNotUsedAgainAndFillsNoHeroSlot()
	{
		Enter(997, 1, new[] { "BossLifeStealer" });
		GameHost.Wait(0.5f);
		GameHost.Run("tap BossLifeStealerButton(Clone)");
		// The hero is killed at once so that its card could be tapped again.
		MathP.PhysicNearDamage(100000, Units("Player").Single());
		// Twenty-six seconds gives the card time to come off cooldown before the second tap.
		GameHost.Wait(26);
		Gold.CurrentMoney = 500;
		// The hero card stays spent even with 500 gold, and the slot count reads 0 of 1.
		GameHost.Run("tap BossLifeStealerButton(Clone)");
		Assert.Empty(Units("Player"));
		Assert.Contains("text Canvas/HeroNumber: 0/1", Screen());
	}

	[Fact]
	public void J5_TheTutorialLevelGuidesUnitsUpgradeAndSpellThenPays200AndOpensTheLevelMap()
	{
		// Level 998 is the tutorial, played at difficulty 0 with one spell card.
		Enter(998, 0, new[] { "skeleton_warrior", "skeleton_archer" }, new[] { "Arrow" }, false);
		GameHost.Wait(0.5f);
		// The first tutorial step holds time still until Next is tapped.
		Assert.Equal(0f, Time.timeScale);
		GameHost.Run("tap TutNext1");
		GameHost.Wait(1.5f);
		GameHost.Run("tap TutBuy1");
		Assert.Single(Units("Player"));
		GameHost.Wait(2.5f);
		Assert.Contains("text TutorialCombat/2aboutUnit", Screen());
		GameHost.Run("tap TutBuy2");
		Assert.Equal(2, Units("Player").Length);
		bool upgradeHint = false;
		// Waits up to 60 s for the third buy prompt, tapping the base upgrade whenever its tip
		// shows, and records that the tip came.
		for (int i = 0; i < 60 && !GameHost.FindActive("TutBuy3"); i++)
		{
			GameHost.Wait(1);
			if (GameHost.FindActive("UpgradeTip")) { upgradeHint = true; GameHost.Run("tap UpgraBase"); }
		}
		Assert.True(upgradeHint);
		GameHost.Run("tap TutBuy3");
		Assert.Contains("text TutorialCombat/4cashSpell: Tap your unit to cast the spell", Screen());
		float mana = Camera.main.GetComponent<PlayerIngame>().currentMana;
		// The spell target is tapped by the name of whatever object carries TutorialCashSkill.
		GameHost.Run("tap " + UnityEngine.Object.FindObjectOfType<TutorialCashSkill>().name);
		// The cast takes about 30 mana; the range leaves room for mana that comes back in the
		// meantime.
		Assert.InRange(Camera.main.GetComponent<PlayerIngame>().currentMana, mana - 30, mana - 27);
		GameHost.Wait(1.5f);
		GameHost.Run("tap TutNext5");
		Assert.Equal(1f, Time.timeScale);
		// The tutorial's pause menu offers no restart.
		GameHost.Run("tap PauseButton");
		Assert.Contains("button Panel/ButtonMainMenu", Screen());
		Assert.DoesNotContain("ButtonRestart", Screen());
		GameHost.Run("tap ButtonResume");
		int gold = PlayerData.Data.gold;
		MathP.PhysicNearDamage(1000, Find<InforUnitBar>("baseE"));
		GameHost.Wait(5);
		Assert.Contains("text Award/TutorialReward: Tutorial completed : 200", Screen());
		Assert.Equal(gold + 200, PlayerData.Data.gold);
		Assert.True(Achievement.TutorialCombat);
		// The tutorial's cards are not kept as the player's chosen cards.
		Assert.Empty(PlayerData.Data.cardUnitUse);
		GameHost.Run("tap Chest1");
		// The chest adds 100 more to the tutorial's 200.
		Assert.Equal(gold + 300, PlayerData.Data.gold);
		GameHost.Wait(1.5f);
		Assert.DoesNotContain("Award/Restart", Screen());
		GameHost.Run("tap MainMenu");
		GameHost.Wait(0.5f);
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Equal("ChooseLevel", PlayerData.Data.menuLoad);
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void UnitSkillsFire_TheSandShamanRaisesMummiesAndTheLifeStealersSkillHealsByItsBlows()
	{
		Enter(1, 1, new[] { "sandshaman", "BossLifeStealer" });
		GameHost.Wait(0.5f);
		Gold.CurrentMoney = 500;
		GameHost.Run("tap sandshamanButton(Clone)");
		GameHost.Wait(8);
		Assert.Contains(Units("Player"), u => u.name == "mummy");
		GameHost.Run("tap BossLifeStealerButton(Clone)");
		InforUnitBar hero = Units("Player").Single(u => u.name == "BossLifeStealer");
		GameHost.Wait(20);
		hero.curHP = 100;
		GameHost.Run("tap BossLifeStealerSkillButton");
		// Waits up to 6 s, stopping early when the hero is destroyed or its health climbs past
		// 100.
		for (int i = 0; i < 6 && hero && hero.curHP <= 100; i++) GameHost.Wait(1);
		Assert.True(hero.curHP > 100);
	}
}
