// Scene "1", the battle, built in code: the objects the battle scripts look up by name, tag or inspector
// field, with only the inspector values they read and blank placeholder art.
// The lane: the player's base at x -10, the enemy's at x 30, units walk at y 1 and meet along the ray at y 1.3.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

public static partial class BattleScene
{
	public const float PlayerBaseX = -10, EnemyBaseX = 30;

	public static void Build()
	{
		GameObject canvas = UI("Canvas", null);
		Add<Canvas>(canvas);

		// The two bases: buildings on the lane, the player's on layer 8 and the enemy's on layer 9.
		GameObject playerBase = Base("base", "Player", 8, PlayerBaseX);
		GameObject enemyBase = Base("baseE", "Enemy", 9, EnemyBaseX);
		GameObject spawn = Obj("spawnPoint");
		spawn.transform.position = new Vector3(PlayerBaseX + 1, 1, 0);
		GameObject enemySpawn = Obj("enemySpawnPoint");
		enemySpawn.transform.position = new Vector3(EnemyBaseX - 1, 1, 0);

		GameObject init = Obj("InitializeIngame");
		InitializeIngame initialize = Add<InitializeIngame>(init, i =>
		{
			i._Base = new[] { playerBase.transform, enemyBase.transform };
			i._AchivementPing = Sound("achievement");
			i.LeftUnitHealthBar = Blank("leftBar");
			i.RightUnitHealthBar = Blank("rightBar");
			i.LayoutUnitHealthBar = Blank("barLayout");
			i.BaseHealthBar = Texture("baseBar");
			i.BaseEHealthBar = Texture("baseEBar");
			i.EmptySprite = Assets.EmptySprite;
		});

		GameObject bg = Background(enemyBase);
		GameObject camera = Camera(canvas, playerBase, enemyBase);
		SoundControl sound = camera.GetComponent<SoundControl>();

		// The battle log: the timer and the survival score.
		Battlelog log = Add<Battlelog>(Obj("Battlelog"), b =>
		{
			b._TimeRemainShow = Label("TimeRemain", canvas);
			b._BestScoreSurvival = Label("BestScore", canvas);
			b._PlayerBase = playerBase.GetComponent<InforUnitBar>();
			b._Initialize = initialize;
			b._WarningColor = Color.red;
			b._WarningSound = Sound("warning");
			b._SoundControl = sound;
		});

		// Gold: the counter and the base upgrade button it shows.
		GameObject money = UI("MoneyInGame", canvas);
		Button upgrade = Button("UpgraBase", canvas, null, null, null, false);
		MoneyControl gold = Add<MoneyControl>(money, m =>
		{
			m._Text = Label("MoneyText", money);
			m._Effect = Assets.GoldIcon;
			m._GoldEffect = Assets.GoldText;
			m._Color = Color.yellow;
			// Enough for the cheapest hero: the arena pays no income.
			m.CurrentMoney = 150;
			m.MoneyUp = 2;
			m.increRate = 0.1f;
			m.UpgraBaseBT = upgrade.gameObject;
		});
		UpgraBase upgraBase = Add<UpgraBase>(upgrade.gameObject, u => u._Money = gold);
		upgrade.onClick.AddPersistentListener(upgraBase, "Upgra");
		ReceiveMoney receive = camera.GetComponent<ReceiveMoney>();
		receive.money = gold;
		receive.log = log;

		// The card bar: two columns of unit cards (the row switch shows the second), spell cards beside them.
		GameObject first = Obj("firstColumn"), second = Obj("secondColumn");
		Button row = Button("ChangeRow", canvas, null, null);
		FiveCardBT five = Add<FiveCardBT>(row.gameObject, f => { f._RectTransform = (RectTransform)row.transform; f.first = first.transform; f.second = second.transform; });
		row.onClick.AddPersistentListener(five, "ChangeRowDisplay");
		TaskBar bar = camera.GetComponent<TaskBar>();
		bar._ChangeRowBT = row.gameObject;
		bar._FlastUnit = Enumerable.Range(1, 3).Select(i => Blank("flashUnit" + i)).ToList();
		bar._FlastSkill = Enumerable.Range(1, 3).Select(i => Blank("flashSkill" + i)).ToList();
		bar._EnemyInstantiate = enemyBase.GetComponent<EnemyInstantiate>();
		// A tap on the lane casts the chosen spell there.
		Button cashZone = Button("CashSpellZone", canvas, bar, "CashSpell");
		gold._TaskBar = bar;

		// Mana, heroes and the bases' health.
		Image mana = Picture("ManaBar", canvas);
		Add<ShowMana>(mana.gameObject, s => s.Mana = mana);
		PlayerIngame player = camera.GetComponent<PlayerIngame>();
		player._HeroNumber = Label("HeroNumber", canvas, "0/1");
		player.LeftHealth = Picture("PlayerBaseHealth", canvas);
		player.RighHealth = Picture("EnemyBaseHealth", canvas);

		// Pause: the button, its drop-down menu with resume, restart and main menu.
		Button pauseButton = Button("PauseButton", canvas, null, null);
		PauseGameBT pause = Add<PauseGameBT>(pauseButton.gameObject, p => { p._InitializeIngame = initialize; p.dropDownMenuPause = Assets.PauseMenu; p._Button = pauseButton; p.bBase = upgraBase; });
		pauseButton.onClick.AddPersistentListener(pause, "ChoseBT", true);

		EnemyInstantiate enemy = enemyBase.GetComponent<EnemyInstantiate>();
		enemy.spawnPoint = enemySpawn.transform;
		enemy._Canvas = (RectTransform)canvas.transform;
		enemy._PlayerBase = playerBase.GetComponent<InforUnitBar>();
		enemy._SurviveTopScoreDisplay = UI("SurviveTopScore", canvas, 0, 0, false);
		enemy._NewEnemyHUB = Assets.NewEnemyAlert;
		enemy._HeroRandom = new[] { "BossLifeStealer", "NoBossFireswordRed" };
		enemy._WaveSurvival = new[] { Endless(0, 9999, 40, "skeleton_warrior", "Nozombie"), Endless(20, 9999, 60, "skeleton_archer", "mummy") };
		enemy._WaveArena = new[] { Endless(0, 9999, 30, "Nozombie", "skeleton_warrior", "NoMiniTree") };
		GameObject flash = Obj("CashSkillFlash");
		enemy._Alert = Add<CashSkillAlert>(Obj("CashSkillAlert"), a =>
		{
			a.scaleX = a.scaleY = 40; a.ratioX = 0.5f; a.ratioY = 0.3f; a._OnGUI = false;
			a._TaskBar = bar;
			a._Flash = Add<HUBControl>(flash, f => { f.ratioX = 0.5f; f.ratioY = 0.3f; });
		});
		// The first player unit past x 12 wakes the enemy's "Long" counterattack.
		GameObject longAI = Obj("LongAI");
		longAI.transform.position = new Vector3(12, 1, 0);
		Add<BoxCollider2D>(longAI, c => { c.isTrigger = true; c.size = new Vector2(0.5f, 4); });
		Add<Rigidbody2D>(longAI, r => r.isKinematic = true);
		Add<LongAI>(longAI, l => l._AIBase = enemy);

		MiniMap(canvas, camera, playerBase, enemyBase);
		bar._Tutorial = Tutorial(canvas, bar, gold, pause, upgrade, cashZone, bg);
		HeroSkills(pause, bg);
	}

	static GameObject Base(string name, string tag, int layer, float x)
	{
		GameObject b = Obj(name);
		b.tag = tag;
		b.layer = layer;
		b.transform.position = new Vector3(x, 1, 0);
		Add<BoxCollider2D>(b, c => c.size = new Vector2(2, 4));
		// A building: its health bar is the base bar on the canvas, not a pooled sprite.
		Add<InforUnitBar>(b, i => { i.type = InforUnitBar.Type.Base; i.Properties = new Unit { UnitName = name, Building = true, Immu = true }; });
		if (name == "baseE")
		{
			Add<EnemyInstantiate>(b);
			Add<NewEnemys>(b);
		}
		return b;
	}

	static Wave Endless(float start, float end, float levelUp, params string[] names)
	{
		return new Wave { _StartTime = start, _EndTime = end, _TimeToChangeLevel = levelUp, _EnemyWave = names.Select(n => new EnemyWave { _UnitName = n, _Reward = 10 }).ToArray() };
	}

	/// <summary>"BG": BGManager and Ground over five tiled layers; "1Ground" is the ground line whose first child
	/// holds explosions and zones. Its trigger is the ground that arrows and bullets land on.</summary>
	static GameObject Background(GameObject enemyBase)
	{
		GameObject bg = Obj("BG");
		var layers = new TilesetGroud[5];
		string[] names = { "1Ground", "2Hills", "3Trees", "4Clouds", "5Sky" };
		for (int i = 0; i < 5; i++)
		{
			GameObject l = Obj(names[i], bg);
			l.transform.position = new Vector3(PlayerBaseX - 8, 0, 0);
			if (i == 0) Obj("GroundEffects", l);
			layers[i] = Add<TilesetGroud>(l, t => { t.layerID = i + 1; t._number = 8; t._BgControl = l.transform; });
		}
		Add<BoxCollider2D>(bg, c => { c.isTrigger = true; c.size = new Vector2(80, 1); c.offset = new Vector2(10, 0.3f); });
		Add<Ground>(bg, g => { g._Earth = layers.Select(l => l.transform).ToArray(); g._EarthControl = layers; g._a = Color.gray; g.colliders = bg.GetComponent<BoxCollider2D>(); });
		Add<BGManager>(bg, m => { m._BaseE = enemyBase.transform; m.bgSkill = new Transform[0]; });
		return bg;
	}

	/// <summary>The camera carries the battle's shared scripts: sound, mana, panning, hit effects, damage numbers,
	/// kill pay, the minimap and the card bar.</summary>
	static GameObject Camera(GameObject canvas, GameObject playerBase, GameObject enemyBase)
	{
		GameObject camera = Obj("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 2.2f, -10);
		Add<Camera>(camera, c => c.orthographicSize = 3.2f);
		Sounds(camera, "battleMusic");
		Add<PlayerIngame>(camera, p => { p.LeftBase = playerBase.GetComponent<InforUnitBar>(); p.RightBase = enemyBase.GetComponent<InforUnitBar>(); });
		Add<CamControl>(camera, c => { c.camSpeed = 10; c.camLimitX = 20; });
		Add<InteractionControl>(camera, i => i._AttackEffect = Assets.FlashEffect);
		TextDisplay text = Add<TextDisplay>(camera, t => { t._DamageDisplay = Assets.DamageText; t._Canvas = (RectTransform)canvas.transform; t._Attack = Color.red; t._Buff = Color.green; });
		Add<ReceiveMoney>(camera, r => r._TextDisplay = text);
		Add<MiniMap>(camera);
		Add<TaskBar>(camera);
		return camera;
	}

	static void MiniMap(GameObject canvas, GameObject camera, GameObject playerBase, GameObject enemyBase)
	{
		GameObject map = UI("MiniMap", canvas);
		Image toggle = Button("MiniMapToggle", canvas, null, null).GetComponent<Image>();
		toggle.GetComponent<Button>().onClick.AddPersistentListener(camera.GetComponent<MiniMap>(), "TurnMiniMap", toggle);
		MiniMap m = camera.GetComponent<MiniMap>();
		m._On = Blank("minimapOn");
		m._Off = Blank("minimapOff");
		m._Canvas = (RectTransform)map.transform;
		m._LeftMiniMap = playerBase.transform;
		m._RightMiniMap = enemyBase.transform;
		m._MiniMapIcon = Assets.MiniMapIcons;
		m._StatusBar = new[] { "Frame", "PlayerFront", "EnemyFront", "Top", "Bottom" }.Select(n => Picture("MiniMap" + n, map)).ToArray();
	}

}
