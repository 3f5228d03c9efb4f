// The unit prefabs of the card table: each with its attack, its bullets and its own skill script.
using UnityEngine;
using static Kit;

public static partial class Assets
{
	static partial void RegisterUnits()
	{
		UnitPrefab("skeleton_warrior", AIAttack.TypeAttack.Melee, null);
		UnitPrefab("skeleton_archer", AIAttack.TypeAttack.Shoot, arrowBullet);
		UnitPrefab("mummy", AIAttack.TypeAttack.Melee, null);
		// The sand shaman raises a mummy now and then (SandshamanSkill, a UnitSkill).
		UnitPrefab("sandshaman", AIAttack.TypeAttack.Magic, null, u => Skill<SandshamanSkill>(u, 6, s =>
		{
			s.Mummy = units["mummy"];
			s.Smoke = Pooled("Smoke", g => Add<BasicBullet>(g, b => b.lifeTime = 1));
		}));
		// The ballista's bolt flies on past its target and hits buildings five times as hard.
		UnitPrefab("balistar", AIAttack.TypeAttack.Shoot, Bullet<BalistarBullet>("BalistarBolt", a => { a.firingAngle = 30; a.gravity = 9.8f; a.ex = effect; }));
		UnitPrefab("Nozombie", AIAttack.TypeAttack.Melee, null);
		UnitPrefab("NoFireBone", AIAttack.TypeAttack.Melee, null);
		// The mini tree lives 10 s, then bursts (MiniTree).
		UnitPrefab("NoMiniTree", AIAttack.TypeAttack.Melee, null, u => Add<MiniTree>(u, t => t.Boom = Blast("TreeBoom")));
		foreach (string hero in new[] { "BossLifeStealer", "BossFiresword", "NoBossFireswordRed" }) Hero(hero);
		// The fire sword's card brings a pair, itself and the red one; when one falls, the other turns into the
		// hero (BossFiresword).
		GameObject fireswordHero = units["BossFiresword"];
		Hero("BossFiresword");
		Change("BossFiresword", u => Add<BossFiresword>(u, b => { b._Hero = fireswordHero; b._Boss = units["NoBossFireswordRed"]; b._UnitSprite = Blank("BossFiresword"); }));
	}

	/// <summary>A UnitSkill on the unit's root, wired to its parts; it fires every delay seconds.</summary>
	static void Skill<T>(GameObject u, float delay, System.Action<T> set) where T : UnitSkill { Skill(u, delay, set, u); }

	/// <summary>A hero: its first child also has the SpriteHuB that plays the skill and spawns the hero's zone.</summary>
	static void Hero(string name)
	{
		UnitPrefab(name, AIAttack.TypeAttack.Melee, null, u =>
		{
			GameObject body = u.transform.GetChild(0).gameObject;
			Add<SpriteHuB>(body, h => h.skillAffter = Clip(name + "After", 0.5f));
			Add<SpecicalSkill>(u, s => { s.skill = Clip(name + "Skill", 1f); s._Animator = body.GetComponent<Animator>(); s._DelayTime = 20; });
		});
	}
}
