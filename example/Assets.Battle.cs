// The battle's Resources assets: unit prefabs and their cards, the level data, the end screens and the
// pooled health-bar, text and effect objects, with only what the scripts read and blank placeholder art.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

public static partial class Assets
{
	/// <summary>The unit prefabs: name, attack kind, bullet, and what else the unit's own scripts read.</summary>
	static readonly Dictionary<string, GameObject> units = new Dictionary<string, GameObject>();
	/// <summary>
	/// Filled by RegisterBattleAssets and then read by RegisterUnits: effect is the hit effect
	/// shared by arrows and other bullets, and arrowBullet is the archer's projectile.
	/// </summary>
	static GameObject effect, arrowBullet;

	/// <summary>
	/// The order of steps matters. The hit effect comes first because the arrow bullet stores it.
	/// The arrow bullet comes next because RegisterUnits hands it to the archer. The units
	/// dictionary is only full after RegisterUnits, so the registration loop must follow it.
	/// </summary>
	static partial void RegisterBattleAssets()
	{
		// Card labels are Texts (Card.ShowCardLevel writes them).
		GameObject info = (GameObject)Engine.FindAsset("Other/CardInfo");
		// The check means a second run adds nothing. The shop part runs the same two lines on the
		// same asset.
		if (info != null && info.GetComponent<Text>() == null) info.AddComponent<Text>();

		effect = OneShot("HitEffect");
		arrowBullet = Bullet<arrows>("ArrowBullet", a => { a.firingAngle = 30; a.gravity = 9.8f; a.ex = effect; });
		// The units registered here are the ones the loop below turns into "Units/", "UnitCards/"
		// and "UnitShop/" entries. The later heroes register their own "Units/" and "UnitCards/"
		// entries in the heroes part.
		RegisterUnits();
		foreach (KeyValuePair<string, GameObject> u in units)
		{
			// For example, "NoFireBone" is registered as both "Units/NoFireBone" and
			// "Units/FireBone", so both names lead to the same prefab.
			Engine.RegisterAsset("Units/" + u.Key, u.Value);
			// A card named "No..." summons the prefab without those two letters (UnitCard.Start).
			if (u.Key.StartsWith("No")) Engine.RegisterAsset("Units/" + u.Key.Substring(2), u.Value);
			// The hero flag comes from whether the prefab carries a SpecicalSkill, which Hero()
			// adds. So only hero cards get the Boss mark on their button.
			Engine.BuildAsset("UnitCards/" + u.Key, () => UnitCardPrefab(u.Key, u.Value.GetComponent<SpecicalSkill>() != null));
			// The new-enemy window reads the shop card's picture and description; the shop's own comes first.
			if (Engine.FindAsset("UnitShop/" + u.Key) == null)
				Engine.BuildAsset("UnitShop/" + u.Key, () =>
				{
					// This fallback is built only when no shop card already exists under the
					// unit's name.
					GameObject s = Obj(u.Key);
					// The description has five entries to match the five Line labels of the
					// NewEnemyInfo window built in RegisterBattlePieces.
					Add<ShopCard>(s, c => { c.originImage = Texture(u.Key + "Card", 64, 64); c._Description = new[] { u.Key, "Walks the lane", "Fights what it meets", "", "" }; });
					return s;
				});
		}
		// Spell cards stand in until the spell part registers its own (it runs after this one).
		foreach (string skill in SkillNames())
		{
			// There is one placeholder card and one placeholder zone for each Card element in
			// GameAssetSkill.xml.
			Engine.BuildAsset("SkillCards/" + skill, () => SpellCardPrefab(skill));
			Engine.BuildAsset("Skill/" + skill + "Zone", () => Obj(skill + "Zone"));
		}
		// The background tiles of each layer (1 the ground .. 5 the sky) for each background a level may pick.
		for (int layer = 1; layer <= 5; layer++)
		{
			// A for-loop variable is shared by every iteration, so each tile factory needs its own
			// copy of the layer number.
			int l = layer;
			GameObject tile = Engine.BuildAsset(null, () =>
			{
				GameObject g = Obj("Tile" + l);
				// A 512×256 texture at 100 pixels per unit makes a tile 5.12 by 2.56 world units,
				// pivoted at its centre.
				Add<SpriteRenderer>(g, r => r.sprite = Sprite.Create(Texture("tile" + l, 512, 256), new Rect(0, 0, 512, 256), new Vector2(0.5f, 0.5f), 100));
				return g;
			});
			// One tile object per layer is registered under all seven background numbers. For
			// example, "Evironment/3/0" through "Evironment/3/6" all name the same layer-3 tile,
			// giving 35 keys in all.
			for (int bg = 0; bg <= 6; bg++) Engine.RegisterAsset("Evironment/" + l + "/" + bg, tile);
		}
		RegisterLevels();
		RegisterEndScreens();
		RegisterBattlePieces();
	}

	/// <summary>
	/// This is an iterator, so the XML is loaded and parsed only when the caller starts
	/// enumerating, and again on each new enumeration. It yields the name attribute of each Card
	/// element in document order.
	/// </summary>
	static IEnumerable<string> SkillNames()
	{
		var xml = new System.Xml.XmlDocument();
		xml.LoadXml(Data("GameAssetSkill.xml").text);
		foreach (System.Xml.XmlElement card in xml.GetElementsByTagName("Card")) yield return card.GetAttribute("name");
	}

	/// <summary>A pooled world object with a sprite.</summary>
	static GameObject Pooled(string name, Action<GameObject> extra)
	{
		// With a null path the built object is kept only through the returned reference.
		return Engine.BuildAsset(null, () =>
		{
			GameObject g = Obj(name);
			Add<SpriteRenderer>(g, s => s.sprite = Blank(name));
			// The extra step runs after the sprite is added, so it can read the SpriteRenderer, as
			// the stun points do with GetComponent<SpriteRenderer>.
			extra?.Invoke(g);
			return g;
		});
	}

	/// <summary>A one-shot effect: its clip's last event calls Disable.Diable, so it leaves and its pool can hand it out again.</summary>
	static GameObject OneShot(string name, float length = 1f)
	{
		return Pooled(name, g => Ends(g, length));
	}
	static void Ends(GameObject g, float length)
	{
		// The event sits at the clip's full length, so it fires as the clip ends. With the default
		// of 1, that is at one second.
		g.AddComponent<Animator>().runtimeAnimatorController = Controller(Clip(g.name, length, Kit.Event(length, "Diable")));
		// Disable is the component that receives the clip's "Diable" event.
		g.AddComponent<Disable>();
	}

	/// <summary>A projectile: a small trigger circle with a body, so it meets the units' and the ground's colliders.</summary>
	public static GameObject Bullet<T>(string name, Action<T> set) where T : BasicBullet
	{
		return Engine.BuildAsset(null, () =>
		{
			GameObject b = Obj(name);
			Add<SpriteRenderer>(b, s => s.sprite = Blank(name));
			// The collider is a trigger, so it reports overlaps without pushing anything.
			Add<CircleCollider2D>(b, c => { c.isTrigger = true; c.radius = 0.2f; });
			// The kinematic body lets the trigger report contacts while the bullet script moves
			// it.
			Add<Rigidbody2D>(b, r => r.isKinematic = true);
			Obj("Sprite", b);
			// The defaults are set before the caller's step, so the caller can override them. The
			// ice dragon's shot, for instance, turns lifeTime 3 into 2.
			T t = Add<T>(b, x => { x.lifeTime = 3; x.isPool = true; });
			// Only arrows get the root's SpriteRenderer as their shown sprite. Other bullet types
			// skip this.
			if (t is arrows a) a.show = b.GetComponent<SpriteRenderer>();
			set?.Invoke(t);
			return b;
		});
	}

	/// <summary>
	/// A unit: tag Player on layer 8 looking for layer 9 (EnemyInstantiate turns enemies to layer 9 looking for 8),
	/// a collider from y 0 to 2 around the lane's ray height 1.3, and a first child with the sprite, animator and
	/// SpriteMelee that InforUnitBar and UnitCard read.
	/// </summary>
	public static GameObject UnitPrefab(string name, AIAttack.TypeAttack type, GameObject bullet, Action<GameObject> extra = null)
	{
		// Storing by name means a later call with the same name replaces the entry. BossFiresword
		// is built twice this way, and the first prefab is read out of the dictionary before the
		// second call.
		return units[name] = Engine.BuildAsset(null, () =>
		{
			GameObject u = Obj(name);
			u.tag = "Player";
			u.layer = 8;
			// This is the body collider that other units' searches on layer 8 find.
			Add<CircleCollider2D>(u, c => c.radius = 0.5f);
			Add<InforUnitBar>(u, i => { i._PositionY = 1.2f; i.score = 10; i.Properties = new Unit(); });
			// The mask 512 is bit 9 alone (1 << 9), which matches the layer-9 search in the
			// summary.
			Add<AIMove>(u, m => { m.targetTag = "Enemy"; m.mask = 512; });
			Add<UnitAttack>(u, a => { a._TypeAttack = type; a.attackItem = bullet; a._deviEnemy = new Vector3(-0.3f, 0.4f, 0); });
			// Children are added in order, so this body is child 0, the one Hero() fetches with
			// GetChild(0).
			GameObject body = Obj("Animations", u);
			Add<SpriteRenderer>(body, s => s.sprite = Blank(name));
			Add<Animator>(body);
			// SpriteMelee holds the attack clip, 0.6 s long, with _Percent set to 50.
			Add<SpriteMelee>(body, s => { s.attack = Clip(name + "Attack", 0.6f); s._Percent = 50; });
			// The extra step runs last, so skills and heroes can reach the finished body and its
			// Animator.
			extra?.Invoke(u);
			return u;
		});
	}

	/// <summary>The uGUI button a card puts on the Canvas: the cooldown fill and the reload, max, money (and boss) marks.</summary>
	public static GameObject CardButton(string name, bool hero)
	{
		return Engine.BuildAsset(null, () =>
		{
			GameObject b = UI(name + "Button", null);
			Image face = b.AddComponent<Image>();
			face.sprite = Blank(name);
			b.AddComponent<Button>().targetGraphic = face;
			b.AddComponent<Animator>().enabled = false;
			// The cooldown fill is both the Image child and the image its CoolDownLayer drives.
			Image fill = Picture("CoolDown", b);
			Add<CoolDownLayer>(fill.gameObject, c => c._Image = fill);
			Picture("Reload", b);
			Picture("Max", b);
			Picture("Money", b);
			// The Boss mark is added only for hero cards and starts inactive.
			if (hero) UI("Boss", b, 0, 0, false);
			return b;
		});
	}

	static GameObject UnitCardPrefab(string name, bool hero)
	{
		GameObject c = Obj(name);
		// The card and the unit share one name, which the "No..." second registration relies on
		// when a card summons its unit.
		Add<UnitCard>(c, u =>
		{
			u.cardName = u.unitName = name;
			u.cardProperties = new CardInventory();
			u._HeroCard = hero;
			u.originImage = Texture(name + "Card", 64, 64);
			// Every card builds its own button prefab through CardButton.
			u._CardEvent = CardButton(name, hero);
			u.scaleX = u.scaleY = 30;
		});
		return c;
	}

	static GameObject SpellCardPrefab(string name)
	{
		GameObject c = Obj(name);
		Add<global::SpellCard>(c, s =>
		{
			s.cardName = name;
			s.cardProperties = new CardInventory();
			s.originImage = Texture(name + "Card", 64, 64);
			s._CardEvent = CardButton(name, false);
			// The cancel sprite is a blank placeholder named "cancel".
			s._CancelSkill = Blank("cancel");
			s.CashPos = global::SpellCard.Type.Everywhere;
			s.skyPos = new Vector2(0, 4);
		});
		return c;
	}

	// ---- levels ----

	/// <summary>An enemy of a level's list, as the inspector holds it (its stats are worked out at the battle's start).</summary>
	static EnemyApproaching Enemy(string unit, int max, int reward, bool isNew = false, bool hero = false, int level = 1)
	{
		// GetUninitializedObject runs no constructor and no field initializers. Only the six
		// fields set below have values, and every other field is zero or null until the battle
		// works out the stats.
		var e = (EnemyApproaching)RuntimeHelpers.GetUninitializedObject(typeof(EnemyApproaching));
		e.unitName = unit; e._Max = max; e.reward = reward; e._NewEnemy = isNew; e._Hero = hero; e._Level = level;
		return e;
	}
	static EnemySkill EnemySpell(string skill, float delay, int number)
	{
		var s = (EnemySkill)RuntimeHelpers.GetUninitializedObject(typeof(EnemySkill));
		// Enemy spells always start at skill level 1. The card picture is keyed by the skill's
		// name plus "Card".
		s._SkillName = skill; s.delayTime = delay; s._Number = number; s._SkillLevel = 1; s.card = Texture(skill + "Card", 64, 64);
		return s;
	}
	static void Level(int number, int baseHealth, EnemyApproaching[] enemies, NormalWaveAttack[] waves, CounterattackWaveAttack[] counters,
		HeroWaveAttack[] heroes, EnemySkill[] spells, string[] unitUnlock, string[] skillUnlock, string[] bossUnlock)
	{
		// Each level is reachable as "LevelAI/<number>". For example, "LevelAI/998" is the
		// tutorial.
		Engine.BuildAsset("LevelAI/" + number, () =>
		{
			GameObject l = Obj("Level" + number);
			Add<LevelAI>(l, a =>
			{
				a._AIBaseHealth = baseHealth;
				// The arrays are copied into new lists, so LevelAI gets its own lists of enemies
				// and spells.
				a.AI = new List<EnemyApproaching>(enemies);
				a._NormalWaveAttacks = waves;
				a._Counter = counters;
				a._Hero = heroes;
				a.AISkill = new List<EnemySkill>(spells);
				a.UnitCardUnlock = unitUnlock;
				a.SkillCardUnlock = skillUnlock;
				a.BossCardUnlock = bossUnlock;
				// The gold award grows with the level number. For example, level 3 awards 300.
				a.goldAward = 100 * number;
				// Each level builds its own pooled EnemyTower object.
				a._BaseObject = Pooled("EnemyTower", null);
			});
			return l;
		});
	}
	static NormalWaveAttack NormalWave(int id, float waveDelay, float unitDelay, int count)
	{
		// _EnemyApproachingID is an index into the level's enemy array, counted from 0.
		return new NormalWaveAttack { _EnemyApproachingID = id, _WaveDelay = waveDelay, _UnitDelay = unitDelay, _MaxUnit = count };
	}
	static CounterattackWaveAttack Counter(int id, CounterattackWaveAttack.TimeAttack when, int count)
	{
		// Counterattacks always send their units one second apart.
		return new CounterattackWaveAttack { _EnemyApproachingID = id, _Condition = when, _MaxUnit = count, _UnitDelay = 1 };
	}

	static void RegisterLevels()
	{
		// These four conditions feed Array.ConvertAll below, which makes one counterattack per
		// condition, all sending the same enemy index.
		var all = new[] { CounterattackWaveAttack.TimeAttack.Rush, CounterattackWaveAttack.TimeAttack.Long, CounterattackWaveAttack.TimeAttack.Berlin, CounterattackWaveAttack.TimeAttack.LastStand };
		// The IDs index the enemy array: wave ID 1 sends skeleton_archer, and hero wave ID 2 sends
		// BossLifeStealer, the one entry marked as a hero.
		Level(1, 600,
			new[] { Enemy("skeleton_warrior", 4, 10, true), Enemy("skeleton_archer", 2, 15), Enemy("BossLifeStealer", 1, 60, false, true) },
			new[] { NormalWave(0, 4, 3, 2), NormalWave(1, 20, 4, 2) },
			Array.ConvertAll(all, w => Counter(0, w, 2)),
			new[] { new HeroWaveAttack { _EnemyApproachingID = 2, _UnitDelay = 150 } },
			new[] { EnemySpell("chamMau", 40, 1) },
			new[] { "mummy" }, new[] { "IceFall" }, new[] { "BossLifeStealer", "BossFiresword" });
		// This hero wave's ID 3 points at NoBossFireswordRed, the fourth entry. Its "No" prefix
		// means it is also registered without those two letters.
		Level(2, 900,
			new[] { Enemy("Nozombie", 5, 8, true), Enemy("mummy", 2, 20, true), Enemy("sandshaman", 1, 30), Enemy("NoBossFireswordRed", 1, 80, false, true) },
			new[] { NormalWave(0, 3, 2, 3), NormalWave(1, 15, 5, 2), NormalWave(2, 30, 8, 1) },
			Array.ConvertAll(all, w => Counter(1, w, 2)),
			new[] { new HeroWaveAttack { _EnemyApproachingID = 3, _UnitDelay = 150 } },
			new[] { EnemySpell("IceFall", 50, 1) },
			new[] { "sandshaman" }, new[] { "BuffArmor" }, new[] { "BossFiresword" });
		// Every counterattack in this level sends enemy 0, NoFireBone, three at a time.
		Level(3, 1200,
			new[] { Enemy("NoFireBone", 5, 12, true), Enemy("NoMiniTree", 4, 10, true), Enemy("balistar", 1, 40, true), Enemy("NoBossFireswordRed", 1, 80, false, true) },
			new[] { NormalWave(0, 3, 2, 3), NormalWave(1, 10, 3, 2), NormalWave(2, 30, 10, 1) },
			Array.ConvertAll(all, w => Counter(0, w, 3)),
			new[] { new HeroWaveAttack { _EnemyApproachingID = 3, _UnitDelay = 120 } },
			new[] { EnemySpell("Acid", 45, 2) },
			new[] { "balistar" }, new[] { "FireBlast" }, new[] { "NoBossFireswordRed" });
		// The tutorial: one weak enemy and a small base.
		Level(998, 300, new[] { Enemy("Nozombie", 1, 10) }, new NormalWaveAttack[0], new CounterattackWaveAttack[0],
			new HeroWaveAttack[0], new EnemySkill[0], new string[0], new string[0], new string[0]);
	}

	// ---- end screens ----

	static void RegisterEndScreens()
	{
		Engine.BuildAsset("Award", () =>
		{
			GameObject a = UI("Award", null);
			Medal medal = Add<Medal>(a);
			Award award = Add<Award>(a);
			award._Rect = (RectTransform)a.transform;
			GameObject stats = UI("Stats", a);
			// These four labels sit under Stats, and award._Text holds Stats itself.
			award._Killshow = Label("Kills", stats);
			award._Timeshow = Label("Time", stats);
			award._MoneyStarshow = Label("StarGold", stats);
			award._Total = Label("Total", stats);
			award._Tut = Label("TutorialReward", a);
			award._Text = new[] { stats };
			medal._Music = Sound("victory");
			medal._BGCard = (RectTransform)UI("CardStrip", a).transform;
			medal._Image = (RectTransform)UI("UnlockedCards", medal._BGCard.gameObject, 0, 0, false).transform;
			// There are four unlock slots, each with inactive UnitSound and SpellSound children.
			var slots = new Image[4];
			for (int i = 0; i < slots.Length; i++)
			{
				slots[i] = Picture("Unlocked" + (i + 1), medal._Image.gameObject, false);
				UI("UnitSound", slots[i].gameObject, 0, 0, false);
				UI("SpellSound", slots[i].gameObject, 0, 0, false);
			}
			medal._AwardImage = slots;
			medal._Text = Label("RewardNote", a, "Pick a chest", false).gameObject;
			// The end buttons must be set on the medal here, before ChestAnimation runs, because
			// that method copies them from the medal.
			medal._ButtonMainMenu = Button("MainMenu", a, null, null, null, false).gameObject;
			medal._ButtonRestart = Button("Restart", a, null, null, null, false).gameObject;
			WireEndButtons(medal._ButtonMainMenu, medal._ButtonRestart);

			// The victory logo: its clip calls SoundStarUp and StopAnimation(1..3) while time is stopped.
			GameObject logo = UI("LogoVictory", a);
			Picture("Stars", logo);
			// UnscaledTime keeps this animator running while the game's time scale is zero.
			Animator ani = Add<Animator>(logo, x => x.updateMode = AnimatorUpdateMode.UnscaledTime);
			// Over the 2 s clip, a sound plays at 0.4, 0.9 and 1.4 s, and StopAnimation follows
			// each one 0.2 s later with stars 1, 2 and 3.
			ani.runtimeAnimatorController = Controller(Clip("victory", 2f, Kit.Event(0.4f, "SoundStarUp"), Star(0.6f, 1), Kit.Event(0.9f, "SoundStarUp"), Star(1.1f, 2), Kit.Event(1.4f, "SoundStarUp"), Star(1.6f, 3)));
			Add<LogoVictory>(logo, l => { l.ani = ani; l._Medal = medal; l._Sound = Sound("starUp"); });

			// Three chests: child 0 the closed chest, 1 to 3 what the gem, gold and empty clips light, 4 the mark on the
			// ones not chosen, 5 gold, 6 gems, 7 nothing.
			GameObject chests = UI("Chests", a, 0, 0, false);
			medal.ChestDislay = chests;
			for (int i = 0; i < 3; i++)
			{
				// The chest's index, 0 to 2, is passed to Medal.ClickChest.
				GameObject chest = Button("Chest" + (i + 1), chests, medal, "ClickChest", i).gameObject;
				// Keep the order of these child calls, because it fixes the child indices given
				// above.
				Picture("Closed", chest);
				UI("Open", chest, 0, 0, false);
				UI("Shine", chest, 0, 0, false);
				UI("EmptyDust", chest, 0, 0, false);
				UI("NotChosen", chest, 0, 0, false);
				ChestAnimation<AnimationChestGold>("Gold", chest, medal);
				ChestAnimation<AnimationChestGem>("Gem", chest, medal);
				ChestAnimation<AnimationEmpty>("Nothing", chest, medal);
				// The text is added once, after the third chest, so it follows Chest1 to Chest3
				// under Chests.
				if (i == 2) Label("ChestText", chests);
			}
			return a;
		});

		Engine.BuildAsset("DropDownDefeat", () =>
		{
			GameObject d = UI("DropDownDefeat", null);
			Picture("DefeatBanner", d);
			Add<Defeat>(d, x =>
			{
				x._DefeatAni = Clip("defeat", 1.5f);
				x._Music = Sound("defeat");
				x.btMainMenu = Button("MainMenu", d, null, null, null, false).gameObject;
				x.btRestart = Button("Restart", d, null, null, null, false).gameObject;
				WireEndButtons(x.btMainMenu, x.btRestart);
			});
			return d;
		});
	}

	/// <summary>
	/// The star number travels as the event's int parameter.
	/// </summary>
	static AnimationEvent Star(float time, int star) { return new AnimationEvent { time = time, functionName = "StopAnimation", intParameter = star }; }
	/// <summary>
	/// The controller has a single state, named after the clip and playing it.
	/// </summary>
	static RuntimeAnimatorController Controller(AnimationClip clip)
	{
		var c = new RuntimeAnimatorController();
		c.states.Add(new AnimatorState { name = clip.name, clip = clip });
		return c;
	}

	/// <summary>A chest's opening: its clip shows the shine (them) and then the end buttons (Show).</summary>
	static void ChestAnimation<T>(string name, GameObject chest, Medal medal) where T : MonoBehaviour
	{
		GameObject g = UI(name, chest, 0, 0, false);
		Picture(name + "Picture", g);
		// The clip fires "them" at its midpoint and "Show" at its end.
		Add<Animator>(g, x => { x.updateMode = AnimatorUpdateMode.UnscaledTime; x.runtimeAnimatorController = Controller(Clip("chest" + name, 1f, Kit.Event(0.5f, "them"), Kit.Event(1f, "Show"))); });
		T t = Add<T>(g);
		// Each of the three chest scripts receives the medal's two end buttons.
		if (t is AnimationChestGold gold) { gold._ButtonMainMenu = medal._ButtonMainMenu; gold._ButtonRestart = medal._ButtonRestart; }
		if (t is AnimationChestGem gem) { gem._ButtonMainMenu = medal._ButtonMainMenu; gem._ButtonRestart = medal._ButtonRestart; }
		if (t is AnimationEmpty empty) { empty._ButtonMainMenu = medal._ButtonMainMenu; empty._ButtonRestart = medal._ButtonRestart; }
	}

	/// <summary>Back to the level map (keeping the deck), or the same battle again.</summary>
	static void WireEndButtons(GameObject menu, GameObject restart)
	{
		// The menu button returns to the ChooseLevel scene, keeps the inventory and sets mustSave.
		LoadLevelBT back = Add<LoadLevelBT>(menu, l => { l.loadScene = true; l.scenesName = "ChooseLevel"; l.resetInventory = false; l.mustSave = true; });
		// The caller's objects must already carry a Button, since its onClick is read here.
		menu.GetComponent<Button>().onClick.AddPersistentListener(back, "Load");
		// Restart reloads with startGame set and keeps the inventory.
		RetartLVBT again = Add<RetartLVBT>(restart, l => { l.loadScene = true; l.startGame = true; l.resetInventory = false; });
		restart.GetComponent<Button>().onClick.AddPersistentListener(again, "Load");
	}

	// ---- pieces the scene's scripts instantiate or pool ----

	public static GameObject EmptySprite, DamageText, GoldIcon, GoldText, FlashEffect, PauseMenu, NewEnemyAlert, HeroSkillButton;
	/// <summary>
	/// MiniMapIcons is filled in the icon order listed in RegisterBattlePieces.
	/// </summary>
	public static GameObject[] MiniMapIcons;

	static void RegisterBattlePieces()
	{
		EmptySprite = Pooled("EmptySprite", null);
		DamageText = Engine.BuildAsset(null, () => { GameObject t = UI("DamageText", null); t.AddComponent<Text>(); return t; });
		GoldIcon = Engine.BuildAsset(null, () => Picture("GoldIcon", null).gameObject);
		GoldText = Engine.BuildAsset(null, () => { GameObject t = UI("GoldText", null); t.AddComponent<Text>(); return t; });
		FlashEffect = Engine.BuildAsset(null, () =>
		{
			GameObject f = Obj("FlashEffect");
			SpriteRenderer text = Add<SpriteRenderer>(Obj("Text", f));
			// The effect has three slash sprites and lasts half a second.
			Add<SoundTextEffect>(f, s => { s._Text = text; s._Slash = new[] { Blank("slash1"), Blank("slash2"), Blank("slash3") }; s.lifeTime = 0.5f; });
			return f;
		});
		MiniMapIcons = new GameObject[7];
		string[] icons = { "PlayerUnitIcon", "EnemyUnitIcon", "PlayerHeroIcon", "EnemyHeroIcon", "PlayerBaseIcon", "EnemyBaseIcon", "CameraIcon" };
		for (int i = 0; i < icons.Length; i++)
		{
			// A for-loop variable is shared by every iteration, so each factory needs its own copy
			// of the icon name.
			string n = icons[i];
			MiniMapIcons[i] = Engine.BuildAsset(null, () => Picture(n, null).gameObject);
		}
		PauseMenu = Engine.BuildAsset(null, () =>
		{
			GameObject m = UI("PauseMenu", null);
			GameObject panel = UI("Panel", m);
			Label("Paused", panel, "PAUSED");
			Button[] buttons = { Button("ButtonResume", panel, null, null), Button("ButtonMainMenu", panel, null, null), Button("ButtonRestart", panel, null, null) };
			// Substring(6) drops the first six characters of the names given here. For example,
			// "ButtonResume" becomes "RESUME".
			foreach (Button b in buttons) Label("Label", b.gameObject, b.name.Substring(6).ToUpper());
			// Only the main menu and restart buttons are wired here. Resume is not given a
			// listener in this method.
			WireEndButtons(buttons[1].gameObject, buttons[2].gameObject);
			// The tutorial offers no restart.
			Add<HideButton>(m, h => h._HideBT = new[] { buttons[2] });
			return m;
		});
		NewEnemyAlert = Engine.BuildAsset(null, () =>
		{
			GameObject n = UI("NewEnemyAlert", null);
			Image face = n.AddComponent<Image>();
			Button b = n.AddComponent<Button>();
			NewEnemy e = Add<NewEnemy>(n, x => { x._Rect = (RectTransform)n.transform; x._Image = face; });
			// A click calls NewEnemy.ChoseBT.
			b.onClick.AddPersistentListener(e, "ChoseBT");
			return n;
		});
		// Unlike the other pieces, this window is reached by its path rather than through a static
		// field.
		Engine.BuildAsset("Other/NewEnemyInfo", () =>
		{
			GameObject w = UI("NewEnemyInfo", null);
			// The window has five lines, Line1 to Line5, matching the five-entry descriptions that
			// shop cards carry.
			Add<CardInfo>(w, c => { c._Content = new Text[5]; for (int i = 0; i < 5; i++) c._Content[i] = Label("Line" + (i + 1), w); });
			// The close mark: an IMGUI button that resumes the game and closes the window.
			Add<X>(w, x => { x.scaleX = 30; x.scaleY = 30; x.ratioX = 0.7f; x.ratioY = 0.2f; x.originImage = Texture("close"); });
			return w;
		});
		HeroSkillButton = Engine.BuildAsset(null, () =>
		{
			GameObject h = UI("HeroSkillButton", null);
			Image face = h.AddComponent<Image>();
			h.AddComponent<Button>().targetGraphic = face;
			Image fill = Picture("CoolDown", h);
			Add<CoolDownLayer>(fill.gameObject, c => c._Image = fill);
			// The skill button's CashSkillButton shares the cooldown fill with the CoolDownLayer,
			// and its tip starts inactive.
			CashSkillButton cash = Add<CashSkillButton>(h, c => { c._CoolDown = fill; c._Tut = UI("HeroSkillTip", h, 0, 0, false); });
			// A click calls CashSkillButton.CashNow.
			h.GetComponent<Button>().onClick.AddPersistentListener(cash, "CashNow");
			return h;
		});
	}

	/// <summary>
	/// The units part implements this method by filling the units dictionary. A partial method that
	/// no part implements is dropped along with its calls.
	/// </summary>
	static partial void RegisterUnits();
}
