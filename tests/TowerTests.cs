// Job J12 for the other tower cards and the last spell zones: each tower dropped on the lane fires its own shot.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TowerTests : HostTest
{

	static void Cast(string card, float x)
	{
		Camera.main.GetComponent<PlayerIngame>().currentMana = 1000;
		GameHost.Run("tap " + card + "Button(Clone)");
		TapLane(x);
		GameHost.Run("tap CashSpellZone");
	}

	/// <summary>Whether an enemy on the lane when the snapshot was taken was hurt, cursed or killed since.</summary>
	static bool Acted(Dictionary<InforUnitBar, int> before)
	{
		return before.Any(p => !p.Key || p.Key.curHP < p.Value || p.Key.GetComponent<DoubleSpeed>() || p.Key.GetComponent<IncreaseDamage>());
	}

	[Fact]
	public void ATowerLocksItsCardWhileItStandsAndTheStatueRaisesTheIncomeUntilItFalls()
	{
		Enter(1, 1, new[] { "skeleton_warrior" }, new[] { "GoblinStatue", "TowerFallArrow" });
		// An upgraded statue: power 1.6, counted as 2.
		PlayerData.Data.mySkillCard[0].level = 7;
		GameHost.Wait(0.5f);
		GameHost.Run("tap skeleton_warriorButton(Clone)");
		GameHost.Wait(6);
		float x = Units("Player").Single().transform.position.x;
		MoneyControl gold = GameObject.Find("MoneyInGame").GetComponent<MoneyControl>();
		string[] towers = { "GoblinStatue", "TowerFallArrow" };
		foreach (string tower in towers)
		{
			for (int i = 0; i < 30 && GameHost.ScreenListing().Contains(tower + "Button(Clone)/CoolDown"); i++) GameHost.Wait(1);
			Cast(tower, x -= 0.6f);
			GameHost.Wait(1);
			Assert.True(GameObject.Find(tower).GetComponent<SpellCard>().HadLimit, tower);
		}
		Assert.Equal(2 + 2, gold.MoneyUp);
		foreach (TowerFallPoint t in UnityEngine.Object.FindObjectsOfType<TowerFallPoint>()) UnityEngine.Object.Destroy(t.gameObject);
		GameHost.Wait(0.1f);
		Assert.Equal(2, gold.MoneyUp);
		Assert.DoesNotContain(towers, t => GameObject.Find(t).GetComponent<SpellCard>().HadLimit);
	}

	[Fact]
	public void ABoneSoulLandingOnAnAllyRaisesItsDamage()
	{
		Enter(1, 1, new[] { "skeleton_warrior" }, new[] { "TowerBone" });
		GameHost.Wait(0.5f);
		GameHost.Run("tap skeleton_warriorButton(Clone)");
		// The warrior, kept standing, meets the first enemies; the tower behind it has them in range.
		GameHost.Wait(1);
		InforUnitBar unit = Units("Player").Single();
		unit.maxHP = unit.curHP = 100000;
		GameHost.Wait(25);
		Cast("TowerBone", unit.transform.position.x - 0.6f);
		// Each soul picks a side and one of three gifts; the third, on an ally, is a damage buff.
		UnitAttack attack = unit.GetComponent<UnitAttack>();
		for (int i = 0; i < 600 && !unit.GetComponent<IncreaseDamage>(); i++) GameHost.Wait(0.05f);
		GameHost.Wait(0.05f);
		Assert.Equal(2, attack._BuffDamage);
	}

	[Fact]
	public void J12_EachTowerCardDropsATowerWhoseShotActsOnTheEnemy()
	{
		string[] towers = { "TowerLighting", "TowerShip", "TowerBone", "TowerFire", "TowerFlash", "TowerCannon", "TowerTree" };
		string[] zones = { "RockFall", "GroundSmash" };
		Enter(1, 1, new[] { "skeleton_warrior" }, towers.Concat(zones).ToArray());
		GameHost.Wait(0.5f);
		GameHost.Run("tap skeleton_warriorButton(Clone)");
		GameHost.Wait(26);
		// The player's unit, unhurt and unarmed, holds the enemies; each tower stands just behind it, alone, so only
		// the new tower fires while it is watched.
		InforUnitBar unit = Units("Player").Single();
		unit.maxHP = unit.curHP = 100000;
		unit.GetComponent<UnitAttack>().enabled = false;
		foreach (string tower in towers)
		{
			// A tower cast puts the other tower cards on half its cooldown.
			for (int i = 0; i < 30 && GameHost.ScreenListing().Contains(tower + "Button(Clone)/CoolDown"); i++) GameHost.Wait(1);
			foreach (TowerFallPoint t in UnityEngine.Object.FindObjectsOfType<TowerFallPoint>()) UnityEngine.Object.Destroy(t.gameObject);
			GameHost.Wait(0.1f);
			Cast(tower, unit.transform.position.x - 0.6f);
			GameHost.Wait(0.5f);
			Assert.Single(UnityEngine.Object.FindObjectsOfType<TowerFallPoint>());
			var before = Units("Enemy").ToDictionary(u => u, u => u.curHP);
			// Watched a frame at a time: an enemy that steals life heals its hurt back. The tree tower plants three
			// mini trees at each shot.
			Func<bool> shot = () => tower == "TowerTree" ? Units("Player").Count(u => u.name == "NoMiniTree") >= 3 : Acted(before);
			for (int i = 0; i < 600 && !shot(); i++) GameHost.Wait(GameHost.Frame);
			Assert.True(shot(), tower);
		}
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType<TowerFallPoint>().Select(t => (UnityEngine.Object)t.gameObject).Concat(Units("Player").Select(u => u.gameObject)))
			UnityEngine.Object.Destroy(o);
		foreach (string zone in zones)
		{
			var before = Units("Enemy").ToDictionary(u => u, u => u.curHP);
			Cast(zone, before.Keys.Min(u => u.transform.position.x));
			GameHost.Wait(2);
			Assert.True(Acted(before), zone);
		}
	}
}
