// J13's later heroes through the host: each summoned from the bar near the first enemy wave, its skill
// button tapped once ready, and what the zone its SpriteHuB spawns does to the field.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HeroTests : HostTest
{
	static bool Has<T>(string tag) where T : Component { return Units(tag).Any(u => u.GetComponent<T>()); }
	static bool Active(string name) { return GameObject.Find(name + "(Clone)") != null; }

	/// <summary>
	/// Level 1 with these heroes at the enemy's gate (the enemies kept standing); once their skills are
	/// ready each one's button is tapped, and the battle runs until its check holds (at most 4 s).
	/// Returns the heroes whose check held.
	/// </summary>
	static List<string> Cast(params (string hero, Func<InforUnitBar, bool> holds)[] heroes)
	{
		Enter(1, 1, heroes.Select(h => h.hero).ToArray());
		GameHost.Wait(0.5f);
		// Room for every hero and its skill button (a level allows three).
		PlayerIngame player = Camera.main.GetComponent<PlayerIngame>();
		player._MaxHero = heroes.Length;
		player._HeroCard = heroes.Select(h => new HeroCardSlot()).ToArray();
		var units = new Dictionary<string, InforUnitBar>();
		float x = 27;
		foreach (var h in heroes)
		{
			GameObject.Find("MoneyInGame").GetComponent<MoneyControl>().CurrentMoney = 500;
			GameHost.Run("tap " + h.hero + "Button(Clone)");
			units[h.hero] = Units("Player").Single(u => u.name == h.hero);
			units[h.hero].transform.position = new Vector3(x -= 0.5f, 1, 0);
		}
		Keep(20);
		var seen = new List<string>();
		foreach (var h in heroes)
		{
			GameHost.Run("tap " + h.hero + "SkillButton");
			for (float t = 0; t < 4 && !seen.Contains(h.hero); t += 0.1f)
			{
				Keep(0.1f);
				if (h.holds(units[h.hero])) seen.Add(h.hero);
			}
		}
		return seen;
	}

	/// <summary>Runs the battle, the enemies (their base too) and the heroes kept standing.</summary>
	static void Keep(float seconds)
	{
		for (float t = 0; t < seconds; t += 0.1f)
		{
			GameHost.Wait(0.1f);
			foreach (InforUnitBar e in UnityEngine.Object.FindObjectsOfType<InforUnitBar>()) if (e.CompareTag("Enemy") && e.maxHP < 5000) e.maxHP = e.curHP = 5000;
			foreach (InforUnitBar p in Units("Player")) if (p.curHP > 0) p.curHP = p.maxHP;
		}
	}

	[Fact]
	public void HeroZones_StormIceDashShellsShieldsRockAndMissiles()
	{
		var names = new[] { "BossHorus", "BlizzardBear", "BossLeaftornado", "BossTurtle", "BunnyGeneral", "CrocodileGeneral", "BossFireWork" };
		var seen = Cast(
			("BossHorus", h => Has<BossHorusSkillPoint>("Enemy")),
			("BlizzardBear", h => Active("BlizzardIce") && Has<SlowPoint>("Enemy")),
			("BossLeaftornado", h => !h._Visible && h.GetComponent<AIMove>()._Stun > 0),
			("BossTurtle", h => GameObject.Find("TurtleShell")),
			("BunnyGeneral", h => h._ShieldNumber > 0 && Units("Player").Count(u => u._ShieldNumber > 0) > 1),
			("CrocodileGeneral", h => Active("CrocodileRock") && Units("Enemy").Any(e => e.GetComponent<AIMove>()._Stun > 0)),
			("BossFireWork", h => Active("MissileBlast")));
		Assert.Equal(names, seen);
	}

	[Fact]
	public void HeroZones_BlowBreathLeapsHosesPigsAndGifts()
	{
		// The guardbreaker's blow tosses the foes far back down the lane, so it goes last.
		var names = new[] { "IceDragon", "NineTails", "Octopus", "BossPig", "Santa", "Guardbreaker" };
		var seen = Cast(
			("IceDragon", h => Has<IceFallPoint>("Enemy")),
			("NineTails", h => h.CompareTag("Nontag")),
			("Octopus", h => GameObject.Find("Hose") && h.GetComponent<AIMove>()._Stun > 0),
			("BossPig", h => Has<PigPoint>("Enemy")),
			("Santa", h => Units("Enemy").Any(e => e.transform.FindChild("GiftStun(Clone)"))),
			("Guardbreaker", h => Has<TossEnemyPoint>("Enemy") && Active("GuardBlow")));
		Assert.Equal(names, seen);
	}

	[Fact]
	public void APiggedFoeGetsItsDamageBackAndEachOfTheOctopussHosesIsCountedOnce()
	{
		var pigs = new List<InforUnitBar>();
		OctopusZone hoses = null;
		var seen = Cast(
			("BossPig", h => { pigs = Units("Enemy").Where(e => e.GetComponent<PigPoint>()).ToList(); return pigs.Count > 0; }),
			("Octopus", h => (hoses = UnityEngine.Object.FindObjectOfType<OctopusZone>()) != null));
		Assert.Equal(new[] { "BossPig", "Octopus" }, seen);
		Assert.All(pigs, p => Assert.Equal(0, p.GetComponent<UnitAttack>().damage));
		Keep(10);
		Assert.All(pigs.Where(p => p), p => Assert.Equal(MathP.Rounding(new CardInventory(p.name, 1, false).power), p.GetComponent<UnitAttack>().damage));
		Assert.Equal(0, hoses._HoseNumber);
		Assert.Equal(0, Units("Player").Single(u => u.name == "Octopus").GetComponent<AIMove>()._Stun);
	}

	[Fact]
	public void AWrappedFoeThatLivesLosesItsImmunityAndASecondVenomCastLeavesNoStunBehind()
	{
		var wrapped = new List<InforUnitBar>();
		var seen = Cast(
			("Anubis", h => (wrapped = Units("Enemy").Where(e => e.Properties.Immu).ToList()).Count > 0),
			("BossVenom", h => Units("Enemy").Any(e => e.GetComponent<AIMove>()._Stun > 0)));
		Assert.Equal(new[] { "Anubis", "BossVenom" }, seen);
		Keep(10);
		Assert.All(wrapped.Where(e => e), e => Assert.False(e.Properties.Immu));
		// The venom zone comes back from its pool for the second cast.
		for (int i = 0; i < 60 && Screen().Contains("BossVenomSkillButton (disabled)"); i++) Keep(1);
		GameHost.Run("tap BossVenomSkillButton");
		Keep(12);
		Assert.All(Units("Enemy"), e => Assert.True(e.GetComponent<AIMove>()._Stun >= 0));
	}

	[Fact]
	public void WithOnlyTheEnemyBaseLeftTheHorusStormFliesAtIt()
	{
		float x = 0;
		Action killEnemies = () => { foreach (InforUnitBar e in Units("Enemy")) MathP.PhysicNearDamage(100000, e); };
		Cast(("BossHorus", h => { x = h.transform.position.x; killEnemies(); return true; }));
		for (float t = 0; t < 2; t += 0.1f)
		{
			GameHost.Wait(0.1f);
			killEnemies();
		}
		Assert.NotEmpty(GameObject.FindObjectsOfType<BossHorusBullet>());
		Assert.All(GameObject.FindObjectsOfType<BossHorusBullet>(), b => Assert.True(b.transform.position.x > x - 1));
	}
}
