// The spell side's Resources assets: the spell cards of the bar ("SkillCards/<name>"), the zone each card casts
// ("Skill/<name>Zone") with the items, points and effects its fields need, the falling towers, and the zones
// the heroes' SpriteHuB spawns. Only what the scripts read, with blank placeholder art.
using System;
using UnityEngine;
using static Kit;

public static partial class Assets
{
	static partial void RegisterSpellAssets()
	{
		foreach (string skill in SkillNames())
			Engine.BuildAsset("SkillCards/" + skill, () => SpellCard(skill));
		RegisterSpellZones();
		RegisterTowerZones();
		RegisterHeroZones();
	}

	/// <summary>Where a card may be cast: towers behind the player's front, attacks short of the enemy base,
	/// buffs anywhere.</summary>
	static SpellCard.Type CastPlace(string skill)
	{
		switch (skill)
		{
			case "TowerFallArrow": case "TowerIce": case "GoblinStatue": case "TowerLighting": case "TowerShip":
			case "TowerBone": case "TowerFire": case "TowerFlash": case "TowerCannon": case "TowerTree":
				return global::SpellCard.Type.PlayerSide;
			case "chamMau": case "BuffArmor": case "BuffRes": case "BuffSpeed": case "IncreaseDamage": case "CloneTroop":
				return global::SpellCard.Type.Everywhere;
			default:
				return global::SpellCard.Type.IngameSide;
		}
	}

	/// <summary>The card in the bar: its uGUI button (cooldown fill, reload flash, "Max" for too little mana,
	/// "Money" as the cancel mark), with the cancel, mana and ready layers drawn over it.</summary>
	static GameObject SpellCard(string name)
	{
		GameObject c = Obj(name);
		Add<SpellCard>(c, s =>
		{
			s.cardName = name;
			s.cardProperties = new CardInventory();
			s.originImage = Texture(name + "Card", 64, 64);
			s._CardEvent = CardButton(name, false);
			s._CancelSkill = Blank("cancel");
			s.CashPos = CastPlace(name);
			s.skyPos = new Vector2(0, 1);
			s.scaleX = s.scaleY = 30;
		});
		Add<CancelSkill>(c, h => h.originImage = Texture("cancelLayer"));
		Add<ManaLayer>(c, h => h.originImage = Texture("noManaLayer"));
		Add<ReloadCompleteSkill>(c, h => h.originImage = Texture("readyLayer"));
		return c;
	}

	/// <summary>A zone prefab: its script with the card's name (stats are looked up by it).</summary>
	static GameObject Zone<T>(string skill, Action<T> set = null, bool register = true) where T : MonoBehaviour
	{
		return Engine.BuildAsset(register ? "Skill/" + skill + "Zone" : null, () =>
		{
			GameObject z = Obj(skill + "Zone");
			T t = z.AddComponent<T>();
			if (t is ZoneSkill s) s.skillName = skill;
			set?.Invoke(t);
			return z;
		});
	}

	/// <summary>A pooled effect: a sprite with an animator (buff points switch its state).</summary>
	static GameObject SpellEffect(string name)
	{
		return Pooled(name, g => g.AddComponent<Animator>());
	}

	/// <summary>A trigger area with a body, so it meets the units' colliders.</summary>
	static T Area<T>(GameObject g, float width, float height, float offsetY = 0) where T : Collider2D
	{
		T c = g.AddComponent<T>();
		c.isTrigger = true;
		if (c is BoxCollider2D box) { box.size = new Vector2(width, height); box.offset = new Vector2(0, offsetY); }
		if (c is CircleCollider2D circle) circle.radius = width / 2;
		Add<Rigidbody2D>(g, r => r.isKinematic = true);
		return c;
	}

	static void RegisterSpellZones()
	{
		GameObject exp = OneShot("SpellExplosion");

		// Arrow: two arrow rains fall from y 8.3; the tall trigger below them hits for the first second.
		Zone<ArrowZone>("Arrow", a =>
		{
			a._TargetTag = "Enemy";
			a.lifeTime = 3;
			a._DelayTime = 0.3f;
			a._SoundSprite = Blank("arrowKill");
			a._Collider = Area<BoxCollider2D>(a.gameObject, 6, 9, -4);
			GameObject arrow = Pooled("RainArrow", null);
			a._ArrowRain = new ArrowRain[2];
			for (int i = 0; i < 2; i++)
				a._ArrowRain[i] = Add<ArrowRain>(Obj("ArrowRain" + (i + 1), a.gameObject), r => { r.Zone = a; r.ArrowObject = arrow; r.Amount = 10; r.Delay = 0.05f; r.RangeX = 3; r.High = 7; r.LifeTime = 2.5f; });
		});
		Zone<BuffHealth>("chamMau", z => { z.targetTag = "Player"; z.lifeTime = 1.5f; z.effects = SpellEffect("HealEffect"); });
		// IceFall: shards fly in at 45 degrees from 7 units behind the spot; a unit hit is frozen in an ice wall.
		Zone<IceFallZone>("IceFall", z =>
		{
			z.targetTag = "Enemy"; z.oneShoot = false; z._frequency = 6; z.lifeTime = 1.5f; z.posY = 8.2f;
			z._item = new[] { Bullet<IceFall>("IceShard", b => { b.bulletSpeed = 12; b._desOnGround = true; b._Exp = exp; b._ExpPos = 1.3f; b.IceWall = SpellEffect("IceWall"); }) };
		});
		Zone<BuffArmorZone>("BuffArmor", z => { z.targetTag = "Player"; z._Effect = SpellEffect("ArmorEffect"); });
		Zone<BuffResZone>("BuffRes", z => { z.targetTag = "Player"; z._Effect = SpellEffect("ResEffect"); });
		Zone<BuffSpeedZone>("BuffSpeed", z => { z.targetTag = "Player"; z._BuffEffect = OneShot("SpeedEffect"); });
		Zone<IncreaseDamageZone>("IncreaseDamage", z => { z.targetTag = "Player"; z._Effect = SpellEffect("DamageEffect"); });
		Zone<TrueSightZone>("TrueSight", z => z.targetTag = "Enemy");
		Zone<DebuffZone>("Debuff", z => { z.targetTag = "Enemy"; z._Effect = OneShot("DebuffEffect"); });
		Zone<DebuffArmorZone>("DebuffArmor", z => { z.targetTag = "Enemy"; z._Effect = OneShot("DebuffArmorEffect"); });
		Zone<AcidZone>("Acid", z =>
		{
			z.targetTag = "Enemy"; z._frequency = 1; z.posY = 1;
			z._item = new[] { Engine.BuildAsset(null, () =>
			{
				GameObject g = Obj("AcidPool");
				Add<SpriteRenderer>(g, s => s.sprite = Blank("AcidPool"));
				Area<BoxCollider2D>(g, 6, 2);
				Add<AcidBorder>(g, b => { b.isPool = true; b.lifeTime = 5; b.Effect = SpellEffect("PoisonEffect"); });
				return g;
			}) };
		});
		Zone<EarthSpikeZone>("EarthSpike", z => { z.targetTag = "Enemy"; z.effects = OneShot("EarthSpikes"); });
		Zone<FireFromAboveZone>("FireFromAbove", z =>
		{
			z.targetTag = "Enemy"; z.oneShoot = false; z._frequency = 4; z.lifeTime = 2; z.posY = 8.2f;
			z._item = new[] { Bullet<FireMagic>("FireRain", b => { b.bulletSpeed = 12; b._desOnGround = true; b._Exp = exp; b._ExpPos = 1.3f; b._Sound = Sound("fireBlast"); }) };
		});
		Zone<NoMoreWeaponZone>("NoMoreWeapon", z => { z.targetTag = "Enemy"; z.Effect = OneShot("NoWeaponEffect"); });
		Zone<SleepZone>("Sleep", z => { z.targetTag = "Enemy"; z.Effect = SpellEffect("SleepEffect"); });
		Zone<FireBlastZone>("FireBlast", z =>
		{
			z.targetTag = "Enemy"; z._frequency = 1; z.posY = 2; z.lifeTime = 1.5f;
			z._item = new[] { Engine.BuildAsset(null, () => { GameObject f = Obj("FireBall"); Add<SpriteRenderer>(f, s => s.sprite = Blank("FireBall")); Add<BasicBullet>(f, b => b.lifeTime = 2); return f; }) };
		});
		// DeadRise raises the zombies of the card table's "Nozombie" row for the caster.
		Zone<DeadRiseZone>("DeadRise", z =>
		{
			z.targetTag = "Enemy"; z._frequency = 1; z.posY = 1; z.oneShoot = false; z.lifeTime = 0.9f; z.say = Sound("zombieRise");
			z._item = new[] { (GameObject)Engine.FindAsset("Units/Nozombie") };
		});
		Zone<LightingBoldZone>("LightingBold", z =>
		{
			z.targetTag = "Enemy"; z.oneShoot = false; z._frequency = 2; z.lifeTime = 3; z.posY = 1;
			z._item = new[] { Zone<Lighting>("LightingBold", l => { l.lifeTime = 0.5f; l.targetTag = "Enemy"; l.lightLengh = Clip("lightning", 0.5f); l._Sprite = Blank("lightningKill"); }, false) };
		});
		Zone<CloneTroopZone>("CloneTroop", z => z.targetTag = "Player");
		Zone<Surrenderzone>("Surrender", z => { z.targetTag = "Enemy"; z.allyTag = "Player"; });
		Zone<WipeOutZone>("WipeOut", z =>
		{
			z.targetTag = "Enemy"; z.oneShoot = false; z._frequency = 4; z.lifeTime = 2; z.posY = 8.2f;
			GameObject blast = Engine.BuildAsset(null, () =>
			{
				GameObject b = Obj("BombBlast");
				Area<CircleCollider2D>(b, 4, 4);
				Add<BoomSimple>(b, x => x._Sound = Sound("bomb"));
				return b;
			});
			z._item = new[] { Bullet<Boom>("Bomb", b => { b.bulletSpeed = 8; b.Exp = blast; b.isPool = false; }) };
		});
	}

	/// <summary>
	/// A falling tower (TowerFallZone's item): a building on layer 12 with its health bar, the fall, the
	/// detector that strips invisibility, and a first child holding its attack (BaseAttack) with the attack's
	/// sprite (a pyramid's shot goes through SpriteBaseAttack, whose first child is the glow TowerIceBullet lights).
	/// </summary>
	static GameObject Tower(string name, BaseAttack.BaseAtkType type, GameObject shot, bool poolShot)
	{
		return Engine.BuildAsset(null, () =>
		{
			GameObject t = Obj(name);
			t.tag = "Player";
			t.layer = 12;
			Add<BoxCollider2D>(t, c => c.size = new Vector2(1, 4));
			InforUnitBar info = Add<InforUnitBar>(t, i => { i.type = InforUnitBar.Type.Tower; i.maxHP = 300; i._PositionY = 2.5f; i.Properties = new Unit { UnitName = name, Building = true }; });
			GameObject attack = Obj("Attack", t);
			Add<SpriteRenderer>(attack, r => r.sprite = Blank(name));
			Add<SpriteRenderer>(Obj("Glow", attack), r => { r.sprite = Blank(name + "Glow"); r.enabled = false; });
			Add<TowerFallPoint>(t, p => { p._Info = info; p._HPUp = 50; p._FallEffect = OneShot("TowerDust"); p._Sound = Sound("towerFall"); p.detect = Add<UnInvisibility>(t); });
			BaseAttack shooter = Add<BaseAttack>(attack, a => { a.type = type; a.attackItem = shot; a.arrangeAttack = 8; a.coolDown = 1.5f; });
			// While a tower of the player's stands, its card cannot be cast again.
			if (type == BaseAttack.BaseAtkType.Pyramid)
			{
				Animator ani = Add<Animator>(attack);
				Add<SpriteBaseAttack>(attack, s => { s._TowerFallPoint = t.GetComponent<TowerFallPoint>(); s._Animator = ani; s._AttackClip = Clip(name + "Attack", 0.6f); s._Percent = 50; s._PoolBullet = poolShot; s._SoundEffect = Sound(name + "Shot"); });
				Add<TowerAppearAnimination>(t, a => { a._SkillName = name; a._Animator = new[] { ani }; a._Clip = Clip(name + "Appear", 0.5f); });
			}
			else Add<TowerArrowPoint>(t, p => p._Attack = shooter);
			return t;
		});
	}

	/// <summary>The tower cards: the zone drops the card's tower from the sky at the tapped spot.</summary>
	static void TowerCard(string skill, GameObject tower)
	{
		Zone<TowerFallZone>(skill, z => { z.targetTag = "Enemy"; z._frequency = 1; z.posY = 7; z.isTower = true; z._item = new[] { tower }; });
	}

	static void RegisterTowerZones()
	{
		GameObject arrow = Engine.BuildAsset(null, () =>
		{
			GameObject b = Obj("TowerArrow");
			Add<SpriteRenderer>(b, s => s.sprite = Blank("TowerArrow"));
			Area<CircleCollider2D>(b, 0.4f, 0.4f);
			Add<SmartBullet>(b, x => { x.bulletSpeed = 15; x.lifeTime = 1; x.isPool = true; });
			return b;
		});
		TowerCard("TowerFallArrow", Tower("TowerFallArrow", BaseAttack.BaseAtkType.Arrow, arrow, true));
		GameObject ice = Engine.BuildAsset(null, () =>
		{
			GameObject b = Obj("TowerIceShot");
			Add<SpriteRenderer>(b, s => s.sprite = Blank("TowerIceShot"));
			Add<TowerIceBullet>(b, x => x._Collider = Area<BoxCollider2D>(b, 1.5f, 3));
			return b;
		});
		TowerCard("TowerIce", Tower("TowerIce", BaseAttack.BaseAtkType.Pyramid, ice, true));
		// The goblin statue's totem hits the other side, then heals and strengthens its own.
		GameObject totem = Zone<TotemBullet>("GoblinStatue", z => z.lifeTime = 2, false);
		// The statue also raises the gold income while it stands (CreateGoldPoint).
		GameObject statue = Tower("GoblinStatue", BaseAttack.BaseAtkType.Pyramid, totem, false);
		Add<CreateGoldPoint>(statue, g => g._TowerFallPoint = statue.GetComponent<TowerFallPoint>());
		TowerCard("GoblinStatue", statue);
	}

	/// <summary>Gives a hero prefab (the battle part's "Units/<hero>") the zone its SpriteHuB spawns when the skill ends.</summary>
	public static void HeroZone(string hero, GameObject zone, bool pool = true, bool endsWithHero = false)
	{
		GameObject unit = (GameObject)Engine.FindAsset("Units/" + hero);
		// The fire sword's pair hands the zone on to the hero it turns into.
		BossFiresword pair = unit != null ? unit.GetComponent<BossFiresword>() : null;
		foreach (GameObject u in pair != null ? new[] { unit, pair._Hero } : new[] { unit })
		{
			SpriteHuB hub = u != null ? u.GetComponentInChildren<SpriteHuB>() : null;
			if (hub == null) return;
			hub._SkillZone = zone;
			hub._Pool = pool;
			hub._DestroyZoneOnDes = endsWithHero;
			hub._SkillSound = Sound(hero + "Skill");
		}
	}

	/// <summary>A hero zone: a pooled object with the zone's script, set up by the hero through SetHeroSetting.</summary>
	static GameObject HeroZoneAsset<T>(string name, Action<T> set = null) where T : MonoBehaviour
	{
		return Engine.BuildAsset(null, () =>
		{
			GameObject z = Obj(name);
			set?.Invoke(Add<T>(z));
			return z;
		});
	}

	static void RegisterHeroZones()
	{
		// The life stealer's bite: for 6 s its hits go through Bloodsucking and heal it.
		HeroZone("BossLifeStealer", HeroZoneAsset<BossLifeStealerZone>("BossLifeStealerZone", z => z._Bloodsucking = Add<Bloodsucking>(Obj("Bite", z.gameObject))), true, true);
		// The fire sword's fire: pieces appear ahead of the hero (local -x, as a player's zone is turned) and burn what stands in them.
		HeroZone("BossFiresword", HeroZoneAsset<BossFireswordZone>("BossFireswordZone", z =>
		{
			Area<BoxCollider2D>(z.gameObject, 6, 3, 1);
			z._FireEffect = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				z._FireEffect[i] = Obj("Fire" + (i + 1), z.gameObject, false);
				z._FireEffect[i].transform.localPosition = new Vector3(-(i + 1), 0, 0);
				Add<SpriteRenderer>(z._FireEffect[i], r => r.sprite = Blank("swordFire"));
			}
			z._AppearDelay = 0.2f; z._fireDelay = 0.5f; z._lifeTime = 3;
		}));
		// The red fire sword raises burning skeletons of the card table's "NoFireBone" row between the bases.
		HeroZone("NoBossFireswordRed", HeroZoneAsset<bossfireundeadZone>("BoneRiseZone", z => { z._Bone = (GameObject)Engine.FindAsset("Units/NoFireBone"); z._BoneRise = OneShot("BoneRise"); }));
		// The air fencer: four blades fall in a row ahead of it.
		HeroZone("Airfencer", HeroZoneAsset<AirfencerZone>("AirfencerZone", z => z.Bullet = Engine.BuildAsset(null, () =>
		{
			GameObject b = Obj("FallingBlade");
			Add<SpriteRenderer>(b, r => r.sprite = Blank("FallingBlade"));
			Add<AirfencerSkill>(b, x => x._Collider2D = Area<BoxCollider2D>(b, 1, 3));
			return b;
		})));
		// The antelope general charges along the lane, tossing what it meets.
		HeroZone("AntelopeGeneral", HeroZoneAsset<AntelopeGeneralZone>("AntelopeCharge", z =>
		{
			Area<BoxCollider2D>(z.gameObject, 1.5f, 2, 1);
			z.bulletSpeed = 8; z.lifeTime = 2; z.isPool = true; z.DamageMagic = false;
			z._Animator = Add<Animator>(z.gameObject);
			z._Bullet = Obj("Horns", z.gameObject).transform;
			z._Effect = OneShot("ChargeDust");
		}));
		// Anubis raises coffins behind the other side; each sends a coffin along the lane that mummifies the first unit.
		HeroZone("Anubis", HeroZoneAsset<AnubisZone>("AnubisZone", z => z._Coffin = Engine.BuildAsset(null, () =>
		{
			GameObject c = Obj("Coffin");
			Add<SpriteRenderer>(c, r => r.sprite = Blank("Coffin"));
			// The coffin stays until its roll (2.667 s, then up to 4 s) no longer reads it.
			Ends(c, 7);
			AnubisCoffinSkill coffin = Add<AnubisCoffinSkill>(c, x => x._Animator = c.GetComponent<Animator>());
			coffin._Bullet = Engine.BuildAsset(null, () =>
			{
				GameObject b = Obj("CoffinRoll");
				Add<SpriteRenderer>(b, r => r.sprite = Blank("CoffinRoll"));
				Area<BoxCollider2D>(b, 1, 2, 0.5f);
				Add<AnubisCoffinBullet>(b, x => { x.bulletSpeed = 6; x.lifeTime = 4; x.isPool = true; x._Effect = OneShot("CoffinTrail"); x._Mummy = Engine.BuildAsset(null, () =>
				{
					GameObject m = Obj("Mummified");
					Add<AnublisMumy>(Obj("Wrap", m), w => { w._Animator = Add<Animator>(w.gameObject); w._Mummy = (GameObject)Engine.FindAsset("Units/mummy"); });
					return m;
				}); });
				return b;
			});
			return c;
		})));
		// The berserker's rage: armour, defence, magic resistance and damage up, faster blows.
		HeroZone("Berseker", HeroZoneAsset<BersekerZone>("BersekerRage", z => z._Effect = Add<SpriteRenderer>(z.gameObject, r => r.sprite = Blank("Rage"))), false);
		// The venom boss stuns every unit of the other side for 10 s.
		HeroZone("BossVenom", HeroZoneAsset<BossVenomZone>("VenomZone", z => { z._Effect = OneShot("VenomMark"); z._TargetEffect = new Material((Shader)null) { name = "venom" }; z._Normal = new Material((Shader)null) { name = "normal" }; }));
		// The forest guardian's darts rain for 3 s ahead of it.
		GameObject forest = (GameObject)Engine.FindAsset("Units/ForestGuardian");
		ForestGuardianSkillTwo darts = forest != null ? forest.GetComponent<ForestGuardianSkillTwo>() : null;
		if (darts != null) HeroZone("ForestGuardian", HeroZoneAsset<ForestGuardianZone>("ForestGuardianZone", z => { z._Bullet = darts._Darts; z._FirstBullet = 8; }));
		// The demon's blast burns what stands 2 units ahead of it.
		HeroZone("Demon", HeroZoneAsset<DemonZone>("DemonBlast", z => Area<BoxCollider2D>(z.gameObject, 3, 2, 1)), false);
	}
}
