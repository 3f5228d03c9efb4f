// Jobs J12 (cast spell cards) and J13 (hero skills) through the host: scene "1" entered with a deck of spells.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpellTests : HostTest
{

	static void Enter(string[] units, string[] spells, int level = 1)
	{
		Enter(level, 1, units, spells);
		GameHost.Wait(0.5f);
	}

	static PlayerIngame Mana { get { return Camera.main.GetComponent<PlayerIngame>(); } }
	static SpellCard Spell(string name) { return GameObject.Find(name).GetComponent<SpellCard>(); }

	/// <summary>The player taps the lane at a world x (y 1), then the spell zone's button takes the tap.</summary>
	static void Cast(float x)
	{
		TapLane(x);
		GameHost.Run("tap CashSpellZone");
	}

	[Fact]
	public void J12_ChosenSpellCastOnTheLaneSpendsManaActsOnTargetsAndCoolsDown()
	{
		Enter(1, 1, new[] { "skeleton_warrior" }, new[] { "BuffArmor", "BuffRes", "Arrow" });
		// An upgraded warrior: armour 9, so a 20% buff is 1.8, counted as 2.
		PlayerData.Data.myUnitCard[0].level = 8;
		GameHost.Wait(0.5f);
		GameHost.Run("tap skeleton_warriorButton(Clone)");
		GameHost.Wait(4);
		InforUnitBar unit = Units("Player").Single();
		Mana.currentMana = 50;
		GameHost.Run("tap BuffArmorButton(Clone)");
		Assert.Contains("texture BuffArmor: cancelLayer", GameHost.ScreenListing());
		Cast(unit.transform.position.x);
		// 30 mana spent (and under 2 s of regeneration at 5 a second); the armour buff is on the unit.
		Assert.InRange(Mana.currentMana, 20, 31);
		Assert.NotNull(unit.GetComponent<BuffArmorPoint>());
		Assert.Equal(2, unit._BuffArmor);
		string screen = GameHost.ScreenListing();
		Assert.Contains("sprite Animations/ArmorEffect(Clone)", screen);
		Assert.Contains("image BuffArmorButton(Clone)/CoolDown", screen);
		Assert.Contains("button Canvas/BuffArmorButton(Clone) (disabled)", screen);
		// The resistance buff is a point of its own beside the armour buff.
		Mana.currentMana = 50;
		GameHost.Run("tap BuffResButton(Clone)");
		Cast(unit.transform.position.x);
		Assert.NotNull(unit.GetComponent<BuffResPoint>());
		Assert.Equal(4, unit._BuffArmor);
		// The buffs last 8 s and are taken back as they were added; the cooldown is 15 s, then the card can be
		// chosen again.
		GameHost.Wait(15);
		Assert.Equal(0, unit._BuffArmor);
		screen = GameHost.ScreenListing();
		Assert.DoesNotContain("BuffArmorButton(Clone)/CoolDown", screen);
		Assert.Contains("button Canvas/BuffArmorButton(Clone)\n", screen + "\n");
	}

	[Fact]
	public void J13_HeroSkillButtonBecomesReadyTheSkillPlaysAndItsZoneActs()
	{
		Enter(new[] { "BossLifeStealer" }, new string[0]);
		GameObject.Find("MoneyInGame").GetComponent<MoneyControl>().CurrentMoney = 400;
		GameHost.Run("tap BossLifeStealerButton(Clone)");
		InforUnitBar hero = Units("Player").Single();
		UnitAttack attack = hero.GetComponent<UnitAttack>();
		Assert.Contains("button Canvas/BossLifeStealerSkillButton (disabled)", GameHost.ScreenListing());
		GameHost.Wait(20);
		Assert.Contains("button Canvas/BossLifeStealerSkillButton\n", GameHost.ScreenListing() + "\n");
		int armour = hero._BuffArmor;
		// The skill stops game time while it plays (1 s of real time), then the hero's zone takes over its bite.
		GameHost.Run("tap BossLifeStealerSkillButton");
		GameHost.Wait(1);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(AIAttack.TypeAttack.SpecMelee, attack._TypeAttack);
		Assert.Equal("Bite", attack.attackItem.name);
		Assert.Equal(armour - 4, hero._BuffArmor);
		Assert.Contains("button Canvas/BossLifeStealerSkillButton (disabled)", GameHost.ScreenListing());
		GameHost.Wait(6);
		Assert.Equal(AIAttack.TypeAttack.Melee, attack._TypeAttack);
		Assert.Equal(armour, hero._BuffArmor);
	}

	[Fact]
	public void J13_EnemyHeroCastsItsSkillOnItsOwn()
	{
		Enter(new string[0], new string[0]);
		// Level 1 sends its hero at 60 s; an enemy hero waits 4 s, then its 20 s cooldown, then casts.
		InforUnitBar home = GameObject.Find("base").GetComponent<InforUnitBar>();
		home.maxHP = home.curHP = 100000;
		GameHost.Wait(84);
		UnitAttack hero = Units("Enemy").Single(u => u.name == "BossLifeStealer").GetComponent<UnitAttack>();
		Assert.Equal(AIAttack.TypeAttack.Melee, hero._TypeAttack);
		GameHost.Wait(2);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Bite", hero.attackItem.name);
	}

	[Fact]
	public void J12_TooLittleManaAWrongSpotOrCancelCastNothing()
	{
		Enter(new[] { "skeleton_warrior" }, new[] { "TowerIce" });
		SpellCard tower = Spell("TowerIce");
		Mana.currentMana = 10;
		GameHost.Run("tap TowerIceButton(Clone)");
		Assert.False(tower.inUse);
		string screen = GameHost.ScreenListing();
		Assert.Contains("image TowerIceButton(Clone)/Max", screen);
		Assert.Contains("texture TowerIce: noManaLayer", screen);
		// With mana the card is chosen, but a tower needs a unit of the player's in front of the spot.
		Mana.currentMana = 100;
		GameHost.Run("tap TowerIceButton(Clone)");
		Assert.True(tower.inUse);
		Cast(0);
		Assert.True(tower.inUse);
		Assert.Equal(100, Mana.currentMana);
		Assert.Null(GameObject.Find("spell"));
		// Cancel gives the card back.
		GameHost.Run("tap TowerIceButton(Clone)/Money");
		Assert.False(tower.inUse);
		Assert.Contains("button Canvas/TowerIceButton(Clone)\n", GameHost.ScreenListing() + "\n");
		Cast(0);
		Assert.Null(GameObject.Find("spell"));
		Assert.Equal(100, Mana.currentMana);
	}

	[Fact]
	public void IceFallFreezesAUnitAcidPoisonsWithoutFaultAndSleepMarksTheUnitsHead()
	{
		Enter(new string[0], new[] { "IceFall", "Acid", "Sleep" });
		GameHost.Wait(31);
		InforUnitBar enemy = Units("Enemy").OrderBy(u => u.transform.position.x).First();
		Mana.currentMana = 100;
		GameHost.Run("tap IceFallButton(Clone)");
		Cast(enemy.transform.position.x);
		GameHost.Wait(1.5f);
		Assert.Contains(Units("Enemy"), u => u.GetComponent<IceFallPoint>());
		Assert.Contains("sprite IceWall(Clone)", GameHost.ScreenListing());
		GameHost.Run("tap AcidButton(Clone)");
		Cast(enemy.transform.position.x);
		GameHost.Wait(1);
		Assert.Contains(Units("Enemy"), u => u.GetComponent<Poisoned>());
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception"));
		Mana.currentMana = 100;
		GameHost.Run("tap SleepButton(Clone)");
		Cast(enemy.transform.position.x);
		GameHost.Wait(0.5f);
		// The mark floats a quarter unit over the sleeper's collider (which has no offset).
		Assert.Equal(enemy.transform.position.y + 0.25f, GameObject.Find("SleepEffect(Clone)").transform.position.y, 3);
	}

	/// <summary>Arrow hits are ranged physical damage: armour takes its percent off each of the three hits, and
	/// a shield does not stop them.</summary>
	[Fact]
	public void ArrowRainDamageIsReducedByArmourAndPassesShields()
	{
		Enter(new string[0], new[] { "Arrow" });
		GameHost.Wait(31);
		InforUnitBar enemy = Units("Enemy").OrderBy(u => u.transform.position.x).First();
		Assert.InRange(enemy.transform.position.x, -5, 5);
		enemy._ShieldNumber = 1;
		enemy._BuffArmor = 15;
		int hp = enemy.curHP;
		int hit = MathP.Rounding(30 - 0.3f * (enemy.armor + 15));
		GameHost.Run("tap ArrowButton(Clone)");
		Cast(enemy.transform.position.x - 1);
		GameHost.Wait(1);
		Assert.Equal(hp - 3 * hit, enemy.curHP);
		Assert.Equal(1, enemy._ShieldNumber);
	}

}
