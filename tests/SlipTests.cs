// The slips mended on job paths: each test drives the game's own method on that path with the few objects it touches.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Kit;

public class SlipTests : IDisposable
{
	public SlipTests()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "pp-slips.txt"));
		File.Delete(Path.Combine(Path.GetTempPath(), "pp-slips.txt"));
		GameHost.Boot();
	}
	// Each path runs to its end: nothing on it throws.
	public void Dispose() { Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception") || l.StartsWith("Error")); }

	/// <summary>A unit on the lane whose own scripts sleep (disabled), so only the code under test acts on it.</summary>
	static GameObject Soldier(string tag, int damage = 0, int armor = 0)
	{
		GameObject u = Obj("soldier");
		u.tag = tag;
		GameObject body = Obj("body", u);
		Add<Animator>(body);
		Add<SpriteMelee>(body, s => s.enabled = false);
		Add<InforUnitBar>(u, i => { i.enabled = false; i.Properties = new Unit(); i.armor = armor; });
		Add<AIMove>(u, m => m.enabled = false);
		Add<UnitAttack>(u, a => { a.enabled = false; a.damage = damage; });
		return u;
	}

	/// <summary>A component set up before its Awake, as the inspector does.</summary>
	static T Made<T>(string name, Action<T> set) where T : Component
	{
		GameObject go = Obj(name, null, false);
		T c = Add(go, set);
		go.SetActive(true);
		return c;
	}

	static MoneyControl BattleGold(float money)
	{
		return Add<MoneyControl>(UI("MoneyInGame", GameObject.Find("Canvas")), m => { m.enabled = false; m.CurrentMoney = money; m._Text = Label("MoneyText", m.gameObject); });
	}

	[Fact]
	public void BuyingACardTakesItsPriceInGoldOrGems()
	{
		PlayerData d = PlayerData.Data;
		Achievement.Tutorial = true;
		GameObject shop = UI("SlipShop", GameObject.Find("Canvas"));
		ShopCard card = Add<ShopCard>(UI("skeleton_archer", shop), c => { c.enabled = false; c.price = 100; });
		// What Card.Start builds: the card's label.
		typeof(Card).GetField("_text", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(card, Label("Label", card.gameObject));
		BuyButton buy = Add<BuyButton>(UI("BuyControl", shop), b =>
		{
			b._SoundControl = Camera.main.GetComponent<SoundControl>();
			b._Effect = UI("BuyEffect", shop, 0, 0, false);
			b._Image = Picture("BuyIcon", shop);
			b._Button = Button("Buy", shop, b, "BuyNow");
		});
		GameHost.Wait(0.1f);
		d.gold = 500;
		d._GoldBuy = 50;
		buy._CardNameToUp = "skeleton_archer";
		buy.EnableBuy(false);
		GameHost.Run("tap SlipShop/Buy");
		Assert.Equal(400, d.gold);
		Assert.False(buy._Button.interactable);
		card.price = 5;
		buy.EnableBuy(true);
		GameHost.Run("tap SlipShop/Buy");
		Assert.Equal(45, d._GoldBuy);
		Assert.Equal(400, d.gold);
	}

	[Fact]
	public void SummoningAUnitSpendsItsCost()
	{
		MoneyControl mo = BattleGold(100);
		Obj("spawnPoint");
		// The card label the cards write their cost into.
		PlayerData.Data.CardInfo = Engine.BuildAsset(null, () => Label("CardInfo", null).gameObject);
		Engine.BuildAsset("Units/skeleton_warrior", () => Soldier("Player"));
		GameObject cardEvent = Engine.BuildAsset(null, () =>
		{
			GameObject e = UI("UnitCardEvent", null);
			Add<Image>(e);
			Add<Button>(e);
			Add<Animator>(e);
			foreach (string n in new[] { "Reload", "Max", "Money" }) Picture(n, e);
			Add<CoolDownLayer>(UI("CoolDown", e), c => c._Image = c.gameObject.AddComponent<Image>());
			return e;
		});
		UnitCard card = Add<UnitCard>(UI("skeleton_warrior", UI("firstColumn", GameObject.Find("Canvas"))), c =>
		{
			c.cardName = c.unitName = "skeleton_warrior";
			c.originImage = Texture("skeleton_warrior");
			c._CardEvent = cardEvent;
			c.cardProperties = new CardInventory("skeleton_warrior", 1);
		});
		GameHost.Wait(0.1f);
		card.GetCardButton().Click();
		Assert.Equal(88, mo.CurrentMoney);
		Assert.Equal("88/500", mo._Text.text);
	}

	[Fact]
	public void ScriptedLevelEnemiesTakeTheChosenDifficulty()
	{
		PlayerData d = PlayerData.Data;
		d.levelToPlay = 5;
		d.levelDifficult = 3;
		d._BuffHealthPercent = 20;
		Engine.BuildAsset("LevelAI/5", () => Add<LevelAI>(Obj("LevelAI5"), l =>
		{
			l.AI.Add(new EnemyApproaching("skeleton_warrior", d));
			l._NormalWaveAttacks = new NormalWaveAttack[0];
			l._Counter = new CounterattackWaveAttack[0];
			l._Hero = new HeroWaveAttack[0];
		}).gameObject);
		GameObject playerBase = Obj("base");
		EnemyInstantiate ai = Made<EnemyInstantiate>("baseE", e =>
		{
			Add<InforUnitBar>(e.gameObject, i => i.enabled = false);
			e.spawnPoint = Obj("enemySpawn").transform;
			e._HeroRandom = new string[0];
			e._Alert = Add<CashSkillAlert>(Obj("Alert"), a => { a.enabled = false; a._Flash = Add<HUBControl>(a.gameObject, h => h.enabled = false); });
			e._PlayerBase = Add<InforUnitBar>(playerBase, i => i.enabled = false);
		});
		// Difficulty 3 gives twice the 20% health buff: 120 becomes 168.
		Assert.Equal(168, ai.enemys[0]._MaxHP);
	}

	[Fact]
	public void AchievementPageListsClaimableRowsByRewardAscending()
	{
		// Rows 4 and 5 reward 500 and 100 gold.
		PlayerData.Data._AchievementIdWait.AddRange(new[] { "10000 KILL", "100000 KILL" });
		PlayerData.Data._AchivementPage.transform.parent.gameObject.SetActive(true);
		GameHost.Wait(0.1f);
		Assert.Equal("100000 KILL", GameHost.FindActive("Row1/Title").GetComponent<Text>().text);
		Assert.Equal("10000 KILL", GameHost.FindActive("Row2/Title").GetComponent<Text>().text);
	}

	[Fact]
	public void APigGetsItsDamageBackWhenTheSpellEnds()
	{
		GameObject u = Soldier("Enemy", 40);
		PigPoint p = u.AddComponent<PigPoint>();
		p.pigAppear = Clip("pigAppear", 0.5f);
		p.lifeTime = 5f;
		GameHost.Wait(1f);
		Assert.Equal(0, u.GetComponent<UnitAttack>().damage);
		GameHost.Wait(4.5f);
		Assert.Null(u.GetComponent<PigPoint>());
		Assert.Equal(40, u.GetComponent<UnitAttack>().damage);
	}

	[Fact]
	public void ABoneLandingOnAnAllyRaisesItsDamage()
	{
		GameObject ally = Soldier("Player", 50);
		// Seed 3: the bullet's facing roll, then roll 2, the damage branch.
		UnityEngine.Random.seed = 3;
		TowerBoneBullet bone = Made<TowerBoneBullet>("TowerBoneBullet", b => { b._Animator = b.gameObject.AddComponent<Animator>(); b._AnimationClip = Clip("rise", 1f); b._transform = b.transform; });
		bone.Power = 20;
		bone.SendMessage("OnDesBullet", ally.GetComponent<InforUnitBar>());
		GameHost.Wait(0.1f);
		Assert.NotNull(ally.GetComponent<IncreaseDamage>());
		Assert.Equal(10, ally.GetComponent<UnitAttack>()._BuffDamage);
	}

	[Fact]
	public void IncomeArmourAndDamageBuffsAreTakenBackAsAdded()
	{
		MoneyControl mo = BattleGold(0);
		Add<SpellCard>(Obj("GoblinStatue"), c => c.enabled = false);
		GameObject statue = Obj("GoblinStatueTower");
		statue.tag = "Player";
		Add<CreateGoldPoint>(statue, g => g._TowerFallPoint = Add<TowerFallPoint>(statue, t => { t.enabled = false; t.TowerPower = 2.6f; }));
		GameObject u = Soldier("Player", 30, 30);
		Add<BuffArmorPoint>(u, b => { b.AmountBuffFPercent = 25; b.lifeTime = 1; });
		Add<BuffDamagePoint>(u, b => { b.AmountBuffFPercent = 25; b.lifeTime = 1; });
		GameHost.Wait(0.1f);
		// Income 5 + Rounding(2.6); 25% of 30 is 7.5, rounded to 8.
		Assert.Equal(8, mo.MoneyUp);
		Assert.Equal(8, u.GetComponent<InforUnitBar>()._BuffArmor);
		Assert.Equal(8, u.GetComponent<UnitAttack>()._BuffDamage);
		UnityEngine.Object.Destroy(statue);
		GameHost.Wait(1f);
		Assert.Equal(5, mo.MoneyUp);
		Assert.Equal(0, u.GetComponent<InforUnitBar>()._BuffArmor);
		Assert.Equal(0, u.GetComponent<UnitAttack>()._BuffDamage);
	}

	[Fact]
	public void ACastResistanceBuffReplacesTheOneBefore()
	{
		PlayerData.Data.mySkillCard.Add(new MyCard("BuffRes", 1));
		SpellCard spell = Add<SpellCard>(Obj("BuffRes"), c => c.enabled = false);
		UI("Lane", UI("1Ground", null));
		GameObject u = Soldier("Player", 0, 40);
		for (int i = 0; i < 2; i++)
		{
			spell._Cash = true;
			Made<BuffResZone>("BuffResZone", z => z.skillName = "BuffRes");
			GameHost.Wait(0.1f);
		}
		// Power 20: 20% of armour 40.
		Assert.Equal(8, u.GetComponent<InforUnitBar>()._BuffArmor);
	}

	[Fact]
	public void EachExpiredHoseIsReportedOnce()
	{
		// The pause button SoundControl reads for screams exists only in scene "1".
		Camera.main.GetComponent<SoundControl>().allowScream = false;
		Add<InteractionControl>(Camera.main.gameObject, c => c._AttackEffect = Engine.BuildAsset(null, () => { GameObject f = Obj("Flash", null, false); f.AddComponent<SoundTextEffect>(); return f; }));
		PlayerData.Data.InitializeIngame = Add<InitializeIngame>(Obj("Init", null, false), i => i.EmptySprite = Engine.BuildAsset(null, () => { GameObject s = Obj("EmptySprite"); s.AddComponent<SpriteRenderer>(); return s; }));
		Obj("baseE").transform.position = new Vector3(10, 0, 0);
		GameObject hose = Engine.BuildAsset(null, () =>
		{
			GameObject h = Soldier("Player");
			h.GetComponent<InforUnitBar>().enabled = true;
			Add<OctoposHose>(h, o => { o._Animator = h.GetComponentInChildren<Animator>(); o._RiseClip = Clip("rise", 0.5f); o._AtkClip = Clip("attack", 0.5f); });
			return h;
		});
		GameObject hero = Soldier("Player");
		OctopusZone zone = Add<OctopusZone>(Obj("OctopusZone"), z => { z._Hose = hose; z._LifeTime = 2f; });
		zone.SendMessage("SetHeroSetting", hero.transform);
		Assert.Equal(1, hero.GetComponent<AIMove>()._Stun);
		GameHost.Wait(4f);
		Assert.Equal(0, zone._HoseNumber);
		Assert.Equal(0, hero.GetComponent<AIMove>()._Stun);
	}
}
