// The units whose own skill scripts (UnitSkill and MeleeSkill subclasses) act in battle, with the bullets,
// effects and points their fields need. Heroes (registered through Hero, so their SpriteHuB takes a zone):
// Airfencer, AntelopeGeneral, Anubis, Berseker, BossHorus, BossVenom, ForestGuardian, Demon.
using System;
using UnityEngine;
using static Kit;

public static partial class Assets
{
	static readonly string[] skillUnits = { "druid", "monkey", "orangefrog", "trean", "windfan", "antimage", "antiranger", "SuperMechaGoblin",
		"Airfencer", "AntelopeGeneral", "Anubis", "Berseker", "BossHorus", "BossVenom", "ForestGuardian", "Demon" };

	static partial void RegisterUnitSkills()
	{
		GameObject Melee(string name, Action<GameObject> a) { return UnitPrefab(name, AIAttack.TypeAttack.SpecMelee, Pooled(name + "Hit", a)); }

		// The druid drops a rock on the unit it fights: the hit, then a rock wall of its side.
		UnitPrefab("druid", AIAttack.TypeAttack.Magic, null, u => Skill<DruidSkill>(u, 4, s =>
		{
			s._Info = u.GetComponent<InforUnitBar>();
			s._Bullet = Engine.BuildAsset(null, () =>
			{
				GameObject r = Obj("DruidRock");
				Add<SpriteRenderer>(r, x => x.sprite = Blank("DruidRock"));
				Obj("Animations", r);
				Add<DruidRock>(r, x => { x._Collider = Area(r, 1, 2); x._Exp = OneShot("RockDust"); });
				return r;
			});
		}));
		// The monkey speeds itself up and opens a zone that speeds up the allies entering it.
		UnitPrefab("monkey", AIAttack.TypeAttack.Melee, null, u => Skill<MonkeySkill>(u, 5, s =>
		{
			s._Info = u.GetComponent<InforUnitBar>();
			s._BuffZone = Area(u, 4, 2);
			s._BuffZone.enabled = false;
			s._BuffEffect = OneShot("SpeedUp");
			s._BuffEffectAni = Clip("speedUp", 0.5f);
		}));
		UnitPrefab("orangefrog", AIAttack.TypeAttack.Magic, null, u => Skill<OrangeFrog>(u, 5, s => s._BuffEffect = Pooled("FrogHeal", null)));
		// The trean lays a chain of roots that slows the other side.
		UnitPrefab("trean", AIAttack.TypeAttack.Melee, null, u => Skill<TreanSkill>(u, 4, s =>
		{
			s._Ro = u.transform;
			s._Root = RootPrefab("Root");
			s._Root2 = RootPrefab("Root2");
			s._MaxRoot = 4;
			s._RootDisTime = 0.2f;
		}));
		UnitPrefab("windfan", AIAttack.TypeAttack.Shoot, arrowBullet, u => Skill<WindFanSkill>(u, 3, s => { }));
		Melee("antimage", g => Add<AntiMage>(g));
		Melee("antiranger", g => Add<AntiRanger>(g, x => x._LifeTime = 0.3f));
		// The mecha goblin throws gifts (meat or a bomb, on either side) and wrenches at the other side.
		UnitPrefab("SuperMechaGoblin", AIAttack.TypeAttack.Shoot, arrowBullet, u => Skill<SuperMechaGoblinSubSkill>(u, 6, s =>
		{
			s._Sound = Sound("mechaThrow");
			s._Gift = Bullet<Gift>("Gift", g =>
			{
				// Thrown from half a unit up, the box lands on the ground trigger.
				g.firePos = new Vector3(0, 0.5f, 0); g.ex = effect; g.GetComponent<CircleCollider2D>().radius = 0.4f;
				g._Gift = Obj("Box", g.gameObject).transform;
				g._Unknow = new[] { Opened<Meat>("Meat", m => { m._DesMeat = Clip("meatEaten", 0.3f); m._Animator = m._ClipAni; }), Opened<GiftExplore>("GiftBomb", x => x._Exp = Blast("GiftBlast")),
					Opened<Cat>("Cat", c => { c._OpenGift = Clip("catOut", 0.3f); c._DesCat = Clip("catGone", 1f); c._Animator = c._ClipAni; }),
					Opened<Shit>("Shit", x => { x._DesShit = Clip("shitGone", 0.5f); x._Animator = x._ClipAni; }) };
			});
			s._Wrench = Bullet<Wrench>("Wrench", w => { w.firePos = new Vector3(0, 0.5f, 0); w.ex = effect; w.GetComponent<CircleCollider2D>().radius = 0.4f; w._Wrench = Obj("Spanner", w.gameObject).transform; });
		}));

		// Heroes.
		Hero("Airfencer");
		Attack("Airfencer", AIAttack.TypeAttack.SpecMelee, Pooled("AirfencerAtk", g => Add<AirfencerAtk>(g, a =>
		{
			a._StartPos = new[] { new Vector2(0.5f, 2.5f), new Vector2(0.8f, 2f), new Vector2(1.1f, 1.5f), new Vector2(1.4f, 1f) };
			a._AirfencerBullet = Engine.BuildAsset(null, () =>
			{
				GameObject b = Obj("AirfencerBullet");
				Add<SpriteRenderer>(b, x => x.sprite = Blank("AirfencerBullet"));
				Area(b, 0.4f, 0.4f);
				Add<AirfencerBullet>(b, x => { x._Ani = Add<Animator>(b); x._Hit = effect; x._Appear = Clip("airAppear", 0.2f); x._RepareFly = Clip("airReady", 0.2f); });
				return b;
			});
		})));
		// The antelope general, hit in melee, cuts, leaps back (LuotVe) and shoots (Fire) during its skill clip.
		Hero("AntelopeGeneral");
		Change("AntelopeGeneral", u =>
		{
			GameObject body = u.transform.GetChild(0).gameObject;
			Skill<AntelopeGeneralSkillPhu>(u, 4, s =>
			{
				s._Say = Sound("antelopeSay"); s._Shoot = Sound("antelopeShoot"); s._Arrow = arrowBullet;
				s._Info = u.GetComponent<InforUnitBar>(); s._Transform = u.transform; s._PercentWailtForSkill = 30;
				s._Cut = Blast("AntelopeCut");
				SkillClip(s, Clip("AntelopeGeneralSkill", 1f, Kit.Event(0.5f, "LuotVe"), Kit.Event(0.8f, "Fire")));
			}, body);
		});
		Hero("Anubis");
		Attack("Anubis", AIAttack.TypeAttack.SpecMelee, Pooled("AnubisHit", g => Add<AnubitsHit>(g)));
		// The berserker stuns on its heavy blows (a second attack clip gives the random blow "type").
		Hero("Berseker");
		Attack("Berseker", AIAttack.TypeAttack.SpecMelee, Pooled("BersekerStun", g =>
		{
			Animator ani = Add<Animator>(g);
			Add<StunPoint>(g, s => { s.ani = ani; s.sprite = g.GetComponent<SpriteRenderer>(); s._StunTime = 1.5f; });
		}));
		Change("Berseker", u =>
		{
			u.GetComponentInChildren<SpriteMelee>().attack2 = Clip("BersekerAttack2", 0.6f);
			Skill<BersekerSkill>(u, 10, s => { });
		});
		// The horus boss marks up to three of the other side (FinishEnemy, an event of its skill clip).
		Hero("BossHorus");
		Change("BossHorus", u => Skill<BossHorusSkillPhu>(u, 6, s =>
		{
			s._DeadEffect = OneShot("HorusDead");
			s._Effect = Pooled("HorusMark", null);
			s._aniClip = Clip("horusFall", 1.5f);
			s._Ani = Controller(s._aniClip);
			SkillClip(s, Clip("BossHorusSkill", 1f, Kit.Event(0.5f, "FinishEnemy")));
		}, u.transform.GetChild(0).gameObject));
		// The venom boss opens a trigger around itself; the allies in it send it OnDesBullet and get a healing shot.
		Hero("BossVenom");
		Change("BossVenom", u =>
		{
			GameObject zone = Obj("VenomHeal", u);
			Skill<BossVenomSubSkill>(u, 5, s =>
			{
				s._Collider = Area(zone, 1, 2);
				s._Collider.enabled = false;
				s._Bullet = Bullet<BossVenomBullet>("VenomHealShot", b => { b.bulletSpeed = 15; b.lifeTime = 1; });
			}, zone);
		});
		// The forest guardian keeps three darts floating beside it and sends them at what it fights.
		Hero("ForestGuardian");
		Change("ForestGuardian", u => Skill<ForestGuardianSkillTwo>(u, 3, s =>
		{
			s._darts = new[] { new Darts { _DartsPos = new Vector2(-0.5f, 2.2f) }, new Darts { _DartsPos = new Vector2(0, 2.6f) }, new Darts { _DartsPos = new Vector2(0.5f, 2.2f) } };
			s._Darts = Bullet<ForestGuadianBullet>("Dart", d =>
			{
				d.lifeTime = 999; d.bulletSpeed = 10; d._Exp = effect;
				d._collider = d.GetComponent<CircleCollider2D>(); d._sprite = d.GetComponent<SpriteRenderer>(); d._originSprite = Blank("Dart");
				d._Ani = Add<Animator>(d.gameObject);
			});
		}));
		// The demon raises earth spikes under the other side ahead of it.
		Hero("Demon");
		Change("Demon", u => Skill<DemonSkill>(u, 5, s => { s._Earth = OneShot("EarthSpike"); s._DisX = 1.5f; s._TimeDis = 0.2f; s._MaxEarth = 4; }));

		// Summon paths and cards, as the battle part gives the units it knew.
		foreach (string name in skillUnits)
		{
			GameObject u = units[name];
			Engine.RegisterAsset("Units/" + name, u);
			Engine.BuildAsset("UnitCards/" + name, () => UnitCardPrefab(name, u.GetComponent<SpecicalSkill>() != null));
		}
	}

	/// <summary>A UnitSkill on an object of the unit (its root, its body or a child), wired to the unit's parts.</summary>
	static void Skill<T>(GameObject u, float delay, Action<T> set, GameObject on) where T : UnitSkill
	{
		GameObject body = u.transform.GetChild(0).gameObject;
		Add<T>(on, s =>
		{
			s._SpriteMelee = body.GetComponent<SpriteMelee>();
			s._Animator = body.GetComponent<Animator>();
			s._AIMove = u.GetComponent<AIMove>();
			s._UnitAttack = u.GetComponent<UnitAttack>();
			s._TimeDelay = delay;
			s._SkillClip = Clip(u.name + "Skill", 1f);
			s._PercentWailtForSkill = 50;
			set(s);
		});
	}

	/// <summary>Edits a built unit prefab (objects made here stay assets).</summary>
	static void Change(string name, Action<GameObject> edit) { Engine.BuildAsset(null, () => { edit(units[name]); return units[name]; }); }
	static void Attack(string name, AIAttack.TypeAttack type, GameObject item)
	{
		UnitAttack a = units[name].GetComponent<UnitAttack>();
		a._TypeAttack = type;
		a.attackItem = item;
	}

	/// <summary>The skill clip plays on the body's animator while "skilloho" is set (its events reach the body's scripts).</summary>
	static void SkillClip(UnitSkill s, AnimationClip clip)
	{
		s._SkillClip = clip;
		var c = new RuntimeAnimatorController();
		c.states.Add(new AnimatorState { name = "idle" });
		c.states.Add(new AnimatorState { name = "skill", clip = clip, parameter = "skilloho" });
		s._Animator.runtimeAnimatorController = c;
	}

	/// <summary>A trigger with a kinematic body on g.</summary>
	static BoxCollider2D Area(GameObject g, float width, float height)
	{
		BoxCollider2D c = Add<BoxCollider2D>(g, x => { x.isTrigger = true; x.size = new Vector2(width, height); });
		Add<Rigidbody2D>(g, r => r.isKinematic = true);
		return c;
	}

	static GameObject RootPrefab(string name)
	{
		return Engine.BuildAsset(null, () =>
		{
			GameObject r = Obj(name);
			SpriteRenderer s = Add<SpriteRenderer>(r, x => x.sprite = Blank(name));
			Area(r, 1, 1);
			Add<Root>(r, x => x._SpriteRenderer = s);
			return r;
		});
	}

	/// <summary>A gift's content: hidden, with its collider off until it opens.</summary>
	static GameObject Opened<T>(string name, Action<T> set) where T : GiftOpen
	{
		return Pooled(name, g =>
		{
			Area(g, 1, 2);
			Add<T>(g, x => { x._Show = g.GetComponent<SpriteRenderer>(); x._ClipAni = Add<Animator>(g); set(x); });
		});
	}

	/// <summary>A 3 by 3 burst (BoomSimple) that hurts what stands in it.</summary>
	static GameObject Blast(string name)
	{
		return Engine.BuildAsset(null, () => { GameObject b = Obj(name); Area(b, 3, 3); Add<BoomSimple>(b); return b; });
	}
}
