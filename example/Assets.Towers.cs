// The other falling towers (each a pyramid whose SpriteBaseAttack sends its shot SetupTower), the rock fall
// (CreateRock, a spell zone) and the ground smash (ZoneEffectOneShot, a spell zone). Their cards are rows of
// GameAssetSkill.xml, so the spell part has already built their "SkillCards/<name>".
using UnityEngine;
using static Kit;

public static partial class Assets
{
	static partial void RegisterTowerCards()
	{
		// Lightning strikes a random unit of the other side and hurts what stands within 1.5 of it.
		TowerCard("TowerLighting", Tower("TowerLighting", BaseAttack.BaseAtkType.Pyramid, Zone<LightingPyram>("TowerLighting", l => { l.lifeTime = 0.5f; l.skillName = "TowerLighting"; }, false), false));
		// The ship's strike lands on the tower's enemy, hurts and tosses what stands within 2.
		GameObject strike = Zone<TowerShipZone>("ShipStrike", z => { z.lifeTime = 1; z._Pool = true; z.soundEffect = Sound("shipStrike"); }, false);
		TowerCard("TowerShip", Tower("TowerShip", BaseAttack.BaseAtkType.Pyramid, strike, true));
		// The bone tower lets souls rise; each then seeks a walking unit of a random side to curse or bless it.
		GameObject soul = Pooled("BoneSoul", g =>
		{
			Area<CircleCollider2D>(g, 0.6f, 0.6f);
			Add<TowerBoneBullet>(g, b => { b._transform = g.transform; b._Animator = Add<Animator>(g); b._AnimationClip = Clip("soulRise", 0.5f); });
		});
		TowerCard("TowerBone", Tower("TowerBone", BaseAttack.BaseAtkType.Pyramid, Zone<TowerBoneZone>("TowerBone", z => z.Bullet = soul, false), false));
		// The fire tower burns the walking units in front of it; every third unit the player loses rises as a burning skeleton.
		GameObject fire = Pooled("TowerFireRing", g =>
		{
			Area<BoxCollider2D>(g, 8, 3, -1).offset = new Vector2(4, -1);
			Add<TowerFireBullet>(g, b => b._Ani = new[] { Add<Animator>(g) });
		});
		GameObject fireTower = Tower("TowerFire", BaseAttack.BaseAtkType.Pyramid, fire, true);
		Add<TowerFireSkill>(fireTower, s => { s._TowerFallPoint = fireTower.GetComponent<TowerFallPoint>(); s._NumberToCreate = 3; s._FireBone = (GameObject)Engine.FindAsset("Units/NoFireBone"); s._FireBoneRise = OneShot("FireBoneRise"); });
		TowerCard("TowerFire", fireTower);
		// The flash ball leaves the tower's top (y 2.09) and flies along the lane, low enough to meet the units.
		TowerCard("TowerFlash", Tower("TowerFlash", BaseAttack.BaseAtkType.Pyramid, Bullet<TowerFlashBallBullet>("FlashBall", b =>
		{
			b.bulletSpeed = 8; b.Exp = OneShot("FlashHit");
			CircleCollider2D c = b.GetComponent<CircleCollider2D>(); c.radius = 0.6f; c.offset = new Vector2(0, -0.6f);
		}), true));
		// The cannon lobs a ball that bursts into a shell; the shell's blast is a ship strike with its damage.
		GameObject blast = Zone<TowerShipZone>("CannonBlast", z => { z.lifeTime = 1; z._Pool = true; z.soundEffect = Sound("cannonBlast"); }, false);
		GameObject shell = Bullet<CannonBullet>("CannonShell", b => { b.lifeTime = 999; b.ex = blast; });
		GameObject ball = Bullet<CannonBall>("CannonBall", b => { b.beam = 1; b.ex = shell; b.tag = "PlayerBullet"; });
		TowerCard("TowerCannon", Tower("TowerCannon", BaseAttack.BaseAtkType.Pyramid, ball, true));
		// The tree tower plants three mini trees of the card table's "NoMiniTree" row around it.
		TowerCard("TowerTree", Tower("TowerTree", BaseAttack.BaseAtkType.Pyramid, Zone<TowerTree>("TowerTree", t => t.MiniTree = (GameObject)Engine.FindAsset("Units/NoMiniTree"), false), false));

		// Rocks fall around the spot; each stuns and hurts the first unit it meets.
		Zone<CreateRock>("RockFall", z =>
		{
			z.targetTag = "Enemy"; z.oneShoot = false; z._frequency = 3; z.lifeTime = 2; z.posY = 8;
			z._item = new[] { Pooled("Rock", g =>
			{
				CircleCollider2D c = Area<CircleCollider2D>(g, 0.8f, 0.8f);
				Add<Rock>(g, r => { r._Collider = c; r._FallSpeed = 0.3f; r._Ani1 = Add<Animator>(g); r._Hit = Obj("RockHit", g, false); r._AttackItem = Pooled("RockStun", s => { Animator ani = Add<Animator>(s); Add<StunPoint>(s, p => { p.ani = ani; p.sprite = s.GetComponent<SpriteRenderer>(); }); }); });
			}) };
		});
		// The ground smash hurts what stands in it every half second and flashes its mark.
		Zone<ZoneEffectOneShot>("GroundSmash", z =>
		{
			z._TargetTag = "Enemy"; z.damage = 40; z.lifeTime = 1.5f; z._DelayTime = 0.5f; z._WaitTime = 1; z._SpriteEffect = Blank("smash");
			Area<BoxCollider2D>(z.gameObject, 4, 3, 0.5f);
		});
	}
}
