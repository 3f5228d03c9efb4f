// J10's unit skills through the host: units of the card table summoned from the bar next to the first enemy
// wave, and what each one's own skill script (a UnitSkill or a MeleeSkill) does to the field.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class UnitSkillTests : HostTest
{

	/// <summary>Level 1 with this deck, as the loading screen starts it; then each card is tapped once.</summary>
	static Dictionary<string, InforUnitBar> Summon(params string[] deck)
	{
		Enter(1, 1, deck);
		GameHost.Wait(0.5f);
		Camera.main.GetComponent<PlayerIngame>()._MaxHero = 5;
		var units = new Dictionary<string, InforUnitBar>();
		foreach (string u in deck)
		{
			GameObject.Find("MoneyInGame").GetComponent<MoneyControl>().CurrentMoney = 500;
			GameHost.Run("tap " + u + "Button(Clone)");
			units[u] = Units("Player").Single(x => x.name == u);
		}
		GameHost.Run("wait 0");
		return units;
	}


	/// <summary>Puts the units a little before the enemy's gate (x 29), where the first wave comes out at 4 s.</summary>
	static void ToTheFront(IEnumerable<InforUnitBar> units)
	{
		float x = 26;
		foreach (InforUnitBar u in units) { u.transform.position = new Vector3(x, 1, 0); x -= 0.4f; }
	}

	/// <summary>Runs the battle for up to seconds (the enemies and their base kept standing) and names each check that held at some frame.</summary>
	static HashSet<string> Watch(float seconds, params (string name, Func<bool> holds)[] checks)
	{
		var seen = new HashSet<string>();
		for (float t = 0; t < seconds && seen.Count < checks.Length; t += 0.1f)
		{
			GameHost.Wait(0.1f);
			foreach (InforUnitBar e in UnityEngine.Object.FindObjectsOfType<InforUnitBar>()) if (e.CompareTag("Enemy") && e.maxHP < 5000) e.maxHP = e.curHP = 5000;
			foreach (var c in checks) if (!seen.Contains(c.name) && c.holds()) seen.Add(c.name);
		}
		return seen;
	}

	static bool Active<T>() where T : Component { return UnityEngine.Object.FindObjectsOfType<T>().Length > 0; }
	/// <summary>Exceptions the scripts threw.</summary>
	static string[] Errors() { return Engine.Log.Where(l => l.StartsWith("Exception")).ToArray(); }

	/// <summary>One blow of a unit's attack at a target, as its attack clip fires it.</summary>
	static int Blow(InforUnitBar by, InforUnitBar target)
	{
		int hp = target.curHP;
		by.GetComponent<AIMove>().enemy = target.transform;
		by.GetComponent<UnitAttack>().Fire();
		return hp - target.curHP;
	}

	static bool Has<T>(string tag) where T : Component { return Units(tag).Any(u => u.GetComponent<T>()); }

	[Fact]
	public void UnitSkillsFire_RockRootsWindBuffsAndHeals()
	{
		var u = Summon("druid", "trean", "windfan", "monkey", "orangefrog");
		ToTheFront(u.Values);
		var seen = Watch(12,
			("druid", () => UnityEngine.Object.FindObjectsOfType<DruidRock>().Any(r => r.CompareTag("Player") && r.GetComponent<InforUnitBar>())),
			("trean", () => Has<TreanPoint>("Enemy")),
			("windfan", () => Has<TossEnemyPoint>("Enemy")),
			("monkey", () => u["monkey"].GetComponent<DoubleSpeed>() && Units("Player").Count(x => x.GetComponent<DoubleSpeed>()) > 1),
			// The frog heals three allies, each one once.
			("orangefrog", () => Units("Player").Count(x => x.GetComponents<BuffHealthPoint>().Length == 1) == 3));
		Assert.Equal(new[] { "druid", "monkey", "orangefrog", "trean", "windfan" }, seen.OrderBy(s => s, StringComparer.Ordinal));
		Assert.Empty(Errors());
	}

	[Fact]
	public void HeroSkillsOfTheirOwnFire_BulletsLeapStunsAndMarks()
	{
		var u = Summon("AntelopeGeneral", "Airfencer", "Anubis", "Berseker", "BossHorus");
		ToTheFront(u.Values);
		// Every blow of the berserker a heavy one (its random blow "type" above 75).
		u["Berseker"].GetComponentInChildren<SpriteMelee>().atkRandomMin = 80;
		float antelopeX = 0;
		var seen = Watch(15,
			("Airfencer", () => UnityEngine.Object.FindObjectsOfType<AirfencerBullet>().Any(b => b.CompareTag("PlayerBullet"))),
			("AntelopeGeneral", () => { float x = antelopeX; antelopeX = u["AntelopeGeneral"].transform.position.x; return antelopeX < x - 4; }),
			("Anubis", () => Active<AnubitsHit>()),
			("Berseker", () => Units("Enemy").Any(e => e.GetComponent<AIMove>()._Stun > 0 && e.transform.FindChild("BersekerStun(Clone)"))),
			("BossHorus", () => Has<BossHorusSubSkill>("Enemy")));
		Assert.Equal(new[] { "Airfencer", "AntelopeGeneral", "Anubis", "Berseker", "BossHorus" }, seen.OrderBy(s => s, StringComparer.Ordinal));
		Assert.Empty(Errors());
	}

	[Fact]
	public void UnitsOwnScripts_BoltsTheDragonsIceShotTheTreesBurstAndTheFireswordPair()
	{
		var u = Summon("balistar", "IceDragon", "BossFiresword", "NoMiniTree");
		ToTheFront(u.Values);
		// The fire sword falls; the red one beside it turns into the hero.
		MathP.PhysicNearDamage(100000, u["BossFiresword"]);
		var seen = Watch(12,
			("balistar", () => Active<BalistarBullet>()),
			("IceDragon", () => Active<BossIceDragonBullet>()),
			("NoMiniTree", () => !u["NoMiniTree"] && GameObject.Find("TreeBoom(Clone)")),
			("BossFiresword", () => Units("Player").Any(x => x.GetComponent<SpecicalSkill>() && !x.GetComponent<BossFiresword>() && x.name.StartsWith("BossFiresword"))));
		Assert.Equal(new[] { "BossFiresword", "IceDragon", "NoMiniTree", "balistar" }, seen.OrderBy(s => s, StringComparer.Ordinal));
		Assert.Empty(Errors());
	}

	[Fact]
	public void MoreSkillsFire_HealingShotsDartsSpikesAndGifts()
	{
		var u = Summon("BossVenom", "ForestGuardian", "Demon", "SuperMechaGoblin", "skeleton_warrior");
		ToTheFront(u.Values);
		var seen = Watch(15,
			("BossVenom", () => Active<BossVenomBullet>()),
			("ForestGuardian", () => UnityEngine.Object.FindObjectsOfType<ForestGuadianBullet>().Any(d => d.transform.parent == null)),
			("Demon", () => Has<EarthSpikeHornPoint>("Enemy")),
			("SuperMechaGoblin", () => Active<Meat>() || Active<GiftExplore>()));
		Assert.Equal(new[] { "BossVenom", "Demon", "ForestGuardian", "SuperMechaGoblin" }, seen.OrderBy(s => s, StringComparer.Ordinal));
		// Each dart that leaves frees its slot once.
		Assert.InRange(u["ForestGuardian"].GetComponent<ForestGuardianSkillTwo>()._curDarts, 0, 3);
		Assert.Empty(Errors());
	}

	[Fact]
	public void AntiMageAndAntiRangerHitMagesAndRangersTwiceAsHard()
	{
		var u = Summon("antimage", "antiranger", "sandshaman", "skeleton_archer", "skeleton_warrior");
		GameHost.Wait(0.1f);
		foreach (InforUnitBar t in u.Values) { t.armor = t.defense = 0; t.maxHP = t.curHP = 1000; }
		int plain = Blow(u["antimage"], u["skeleton_warrior"]);
		Assert.True(plain > 0);
		Assert.Equal(2 * plain, Blow(u["antimage"], u["sandshaman"]));
		Assert.Equal(plain, Blow(u["antimage"], u["skeleton_archer"]));
		Assert.Equal(plain, Blow(u["antiranger"], u["sandshaman"]));
		Assert.Equal(2 * plain, Blow(u["antiranger"], u["skeleton_archer"]));
	}

	[Fact]
	public void TheBerserkersHeavyBlowStunsItsTargetForAWhileAndALightOneDoesNot()
	{
		var u = Summon("Berseker", "skeleton_warrior");
		GameHost.Wait(0.1f);
		InforUnitBar target = u["skeleton_warrior"];
		AIMove move = target.GetComponent<AIMove>();
		Animator ani = u["Berseker"].GetComponentInChildren<Animator>();
		ani.SetBool("attackNow", true);
		ani.SetInteger("type", 50);
		Blow(u["Berseker"], target);
		Assert.Equal(0, move._Stun);
		ani.SetInteger("type", 90);
		Blow(u["Berseker"], target);
		Assert.Equal(1, move._Stun);
		Assert.Equal(1, target.GetComponentInChildren<SpriteMelee>()._stopFire);
		float x = target.transform.position.x;
		GameHost.Wait(1);
		Assert.Equal(x, target.transform.position.x);
		GameHost.Wait(0.6f);
		Assert.Equal(0, move._Stun);
		Assert.Equal(0, target.GetComponentInChildren<SpriteMelee>()._stopFire);
		Assert.True(target.transform.position.x > x);
		// A light blow after it takes the stun effect back from its pool and leaves the counters alone.
		ani.SetInteger("type", 50);
		Blow(u["Berseker"], target);
		GameHost.Wait(0.1f);
		Assert.Equal(0, move._Stun);
		Assert.Equal(0, target.GetComponentInChildren<SpriteMelee>()._stopFire);
	}
}
