// The later heroes of the card table and the zones their SpriteHuB spawns, with the items, points and
// effects the zones' fields need (blank placeholder art). The horus boss's zone is the bullet storm.
using UnityEngine;
using static Kit;

public static partial class Assets
{
	static readonly string[] lateHeroes = { "BlizzardBear", "BossLeaftornado", "BossTurtle", "BunnyGeneral", "CrocodileGeneral", "BossFireWork",
		"Guardbreaker", "IceDragon", "NineTails", "Octopus", "BossPig", "Santa" };

	static partial void RegisterHeroCards()
	{
		foreach (string name in lateHeroes) Hero(name);
		// The ice dragon shoots a slow shot that leaves ice on the ground behind it.
		Attack("IceDragon", AIAttack.TypeAttack.Shoot, Bullet<BossIceDragonBullet>("IceDragonShot", b =>
		{
			b.bulletSpeed = 4; b.lifeTime = 2; b.Exp = effect; b._CreateIceFrequency = 0.3f;
			b._Display = Add<Animator>(b.gameObject); b._Disapear = Clip("iceShotGone", 0.5f);
			b._Ice = Pooled("DragonIce", g => Add<BasicBullet>(g, x => { x.lifeTime = 1; x.isPool = true; }));
		}));
		// The nine tails grows stronger with the other side's deaths.
		Change("NineTails", u => Add<NineTails>(u, n => { n._SpriteMelee = u.GetComponentInChildren<SpriteMelee>(); n._Animator = u.GetComponentInChildren<Animator>(); n._UnitAttack = u.GetComponent<UnitAttack>(); n._InforUnitBar = u.GetComponent<InforUnitBar>(); }));
		// The guardbreaker charges at its first foe: a child that speeds it up, then tosses, stuns and hits.
		Change("Guardbreaker", u =>
		{
			GameObject run = Obj("Charge", u);
			Add<GuardbreakerRun>(run, r =>
			{
				r._Info = u.GetComponent<InforUnitBar>(); r._UnitAttack = u.GetComponent<UnitAttack>(); r._Transform = u.transform; r._AIMove = u.GetComponent<AIMove>();
				r._Animator = u.GetComponentInChildren<Animator>(); r._BuffSpeed = 1;
				r._Collider = Add<CircleCollider2D>(run, c => { c.isTrigger = true; c.radius = 1; c.enabled = false; });
				r._StunItem = Pooled("GuardStun", g => { Animator ani = Add<Animator>(g); Add<StunPoint>(g, s => { s.ani = ani; s.sprite = g.GetComponent<SpriteRenderer>(); s._StunTime = 1.5f; }); });
			});
		});
		foreach (string name in lateHeroes)
		{
			GameObject u = units[name];
			Engine.RegisterAsset("Units/" + name, u);
			Engine.BuildAsset("UnitCards/" + name, () => UnitCardPrefab(name, true));
		}

		// The horus boss's storm: three swirling shots a tick, which strip armour, resistance and damage.
		HeroZone("BossHorus", HeroZoneAsset<BulletStormZone>("BulletStorm", z =>
		{
			z._Pos = new Transform[3];
			for (int i = 0; i < 3; i++) { z._Pos[i] = Obj("Pos" + (i + 1), z.gameObject).transform; z._Pos[i].localPosition = new Vector3(0, 1 + i * 0.5f, 0); }
			z._MaxBullet = 3;
			z._Bullet = Swirl<BossHorusBullet>("HorusShot", b => b._Effect = Pooled("HorusCurse", null));
		}), false);
		// The blizzard bear sends a line of ice ahead: spikes and a slow on the ground units there.
		HeroZone("BlizzardBear", HeroZoneAsset<BlizzardBearZone>("BlizzardZone", z => { z._Ice = OneShot("BlizzardIce"); z.Range = 6; }), false);
		// The leaf tornado dashes three times out and back, hitting what it passes.
		HeroZone("BossLeaftornado", HeroZoneAsset<BossLeaftornadoZone>("LeafTornado", z =>
		{
			Area<BoxCollider2D>(z.gameObject, 1.5f, 2, 1);
			z._Hit = OneShot("LeafHit");
			z._Phong = Clip("leafDash", 0.3f); z._Phanh = Clip("leafTurn", 0.1f); z._Cuoi = Clip("leafEnd", 0.2f);
			z._FlyPos1 = 3; z._FlyPos2 = 4; z._FlyPos3 = 5; z._MoveSpeed = 20;
		}));
		// The turtle fires shells that land on the lane ahead.
		HeroZone("BossTurtle", HeroZoneAsset<BossTurtleZone>("TurtleShells", z => z._Bullet = Bullet<CannonBullet>("TurtleShell", b =>
		{
			b.firingAngle = 45; b.gravity = 9.8f;
			b.ex = Engine.BuildAsset(null, () => { GameObject e = Obj("ShellBlast"); Area<BoxCollider2D>(e, 3, 3); Add<TowerShipZone>(e, t => { t._Pool = true; t.soundEffect = Sound("shellBlast"); }); return e; });
		})), false);
		// The bunny general shields its side (the hero too) against a few hits.
		HeroZone("BunnyGeneral", HeroZoneAsset<BunnyGeneralZone>("BunnyShield", z => { z._Effect = Pooled("BunnyShieldMark", null); z._BlockEffect = OneShot("BunnyBlock"); }), false);
		// The crocodile general's rock stuns and hurts the other side just ahead.
		HeroZone("CrocodileGeneral", HeroZoneAsset<CrocodileGeneralZone>("CrocodileRock", z => { z.targetTag = "Enemy"; z.Rock = Obj("Rock", z.gameObject).transform; z.aniTime = Clip("rockFall", 0.5f); }), false);
		// The firework: two missiles twist, then fly at the other side and blow up.
		HeroZone("BossFireWork", HeroZoneAsset<FireWork>("FireWork", f =>
		{
			GameObject holder = Obj("Missiles", f.gameObject);
			GameObject blast = Engine.BuildAsset(null, () => { GameObject b = Obj("MissileBlast"); Area<CircleCollider2D>(b, 3, 3); Add<BoomSimple>(b); return b; });
			for (int i = 0; i < 2; i++)
			{
				GameObject m = Obj("Missile" + (i + 1), holder);
				m.transform.localPosition = new Vector3(0, 2, 0);
				Add<SpriteRenderer>(m, r => r.sprite = Blank("Missile"));
				f.colliders[i] = Add<CircleCollider2D>(m, c => { c.isTrigger = true; c.radius = 0.3f; c.enabled = false; });
				Add<Rigidbody2D>(m, r => r.isKinematic = true);
				Add<Missile>(m, x => x.Exp = blast);
				f.missiles[i] = m.transform;
			}
			f.missileSpeed = 5; f.acele = 1.02f;
		}), false);
		// The guardbreaker's blow knocks up, slows and hurts what stands at it.
		HeroZone("Guardbreaker", HeroZoneAsset<GuardbreakerZone>("GuardBlow", z => { Area<BoxCollider2D>(z.gameObject, 3, 2, 1); z._Effect = OneShot("GuardHit"); }));
		// The ice dragon's breath pushes the units it meets, then freezes them.
		HeroZone("IceDragon", HeroZoneAsset<IceDragonZone>("IceBreath", z =>
		{
			z._Collider = Area<BoxCollider2D>(z.gameObject, 6, 2, 1);
			z._Effect = new GameObject[3];
			for (int i = 0; i < 3; i++) z._Effect[i] = Obj("Breath" + (i + 1), z.gameObject, false);
			z._IceWall = SpellEffect("DragonIceWall");
			z._Lengh = Clip("iceBreath", 1);
		}));
		// The nine tails leaps from foe to foe ahead of it, then lands back.
		HeroZone("NineTails", HeroZoneAsset<NineTailsZone>("NineTailsLeap", z => { z._Animation = Clip("tailsJump", 0.3f); z._AnimationEnd = Clip("tailsLand", 0.3f); }));
		// The octopus roots itself and raises hoses on the lane that lash the other side.
		HeroZone("Octopus", HeroZoneAsset<OctopusZone>("OctopusHoses", z => z._Hose = Engine.BuildAsset(null, () =>
		{
			GameObject h = Obj("Hose");
			h.layer = 8;
			// The body's SpriteMelee (idle, out of the fight) takes the health bars InforUnitBar hands it.
			GameObject body = Obj("Animations", h);
			Add<SpriteRenderer>(body, r => r.sprite = Blank("Hose"));
			Animator ani = Add<Animator>(body);
			Add<SpriteMelee>(body, m => m._InGame = false);
			Add<BoxCollider2D>(h, c => c.size = new Vector2(1, 2));
			Add<InforUnitBar>(h, i => { i._PositionY = 2; i.Properties = new Unit { UnitName = "Hose" }; });
			Add<OctoposHose>(h, o => { o._Animator = ani; o._AtkClip = Clip("hoseAttack", 0.3f); o._RiseClip = Clip("hoseRise", 0.3f); o._TimeDelay = 0.5f; o._rangeAttack = 3; });
			return h;
		})), false);
		// The pig boss turns a few of the other side into pigs for 5 s.
		HeroZone("BossPig", HeroZoneAsset<PigZone>("PigCurse", z => { z.pigAppear = Clip("pigAppear", 0.3f); z.pigAttack = Clip("pigAttack", 0.5f); z.pigSprite = Controller(z.pigAppear); }), false);
		// Santa's reindeer flies across the lane dropping gifts that blow up and stun.
		HeroZone("Santa", HeroZoneAsset<SantaZone>("SantaSleigh", z =>
		{
			z._Reindeer = Obj("Reindeer", z.gameObject).transform;
			z._ReindeerPosition = new Vector2(-6, 4); z._Speed = 3; z._Delay = 0.5f;
			z._GiftSprites = new[] { Blank("gift1"), Blank("gift2") };
			GameObject exp = Pooled("GiftBlast", g =>
			{
				Area<CircleCollider2D>(g, 2, 2);
				Add<SantaGiftExp>(g, e => { e.lifeTime = 0.5f; e.isPool = true; e._AttackItem = Pooled("GiftStun", s => { Animator ani = Add<Animator>(s); Add<StunPoint>(s, p => { p.ani = ani; p.sprite = s.GetComponent<SpriteRenderer>(); }); }); });
			});
			z._Gift = Pooled("SantaGift", g => Add<SantaGift>(g, s => { s._Sprite = g.GetComponent<SpriteRenderer>(); s._Tranform = g.transform; s._FallSpeed = 6; s._Explo = new[] { exp }; }));
		}));
	}

	/// <summary>A swirling shot: its sprite, particles (with their renderer), collider and the blast it leaves.</summary>
	static GameObject Swirl<T>(string name, System.Action<T> set) where T : BulletSwirl
	{
		return Engine.BuildAsset(null, () =>
		{
			GameObject b = Obj(name);
			GameObject trail = Obj("Trail", b);
			Add<SpriteRenderer>(trail);
			T t = Add<T>(b, x =>
			{
				x._spriteRenderer = Add<SpriteRenderer>(b, r => r.sprite = Blank(name));
				x._Collider = Add<CircleCollider2D>(b, c => { c.isTrigger = true; c.radius = 0.3f; });
				Add<Rigidbody2D>(b, r => r.isKinematic = true);
				x._ParticleSystem = Add<ParticleSystem>(trail);
				x._Exp = Engine.BuildAsset(null, () => { GameObject e = Obj(name + "Blast"); Area<CircleCollider2D>(e, 2, 2); Add<BoomSimple>(e); return e; });
			});
			set(t);
			return b;
		});
	}
}
