/*
 * Serializable data for enemy waves and enemy skills. EnemyApproaching turns a unit name into
 * battle stats: it loads the prefab from Resources/Units, reads base stats from a CardInventory at
 * a level, and raises each stat by a PlayerData percentage. Waves and the attack entries point at
 * these by name or id with their timings. EnemySkill copies a skill and loads its zone prefab.
 */
using UnityEngine;

[System.Serializable]
public class EnemyWave
{
	public string _UnitName;
	public int _Reward;
	[HideInInspector]
	public EnemyApproaching _EnemyApproaching;
	[HideInInspector]
	public float _TimeDelay;
}

[System.Serializable]
public class Wave
{
	public float _StartTime;
	public float _EndTime;
	public EnemyWave[] _EnemyWave;
	public float _TimeToChangeLevel;
}
	
[System.Serializable]
public class EnemyApproaching
{
	public bool _NewEnemy;
	public bool _Hero;
	public int _Max;
	public string unitName = "melee1E";
	public int reward = 100;
	public int _Level = 1;

	/// <summary>
	/// Level-1 stats with the player buff percentages applied once in full. Example: power 50 and
	/// _BuffDamagePercent 20 give 50 + 0.5 × 20 = 60.
	/// </summary>
	public EnemyApproaching(string unitName, PlayerData data)
	{		
		// unitObj ends up null if no prefab has this name.
		GameObject unit = Resources.Load("Units/" + unitName) as GameObject;

		CardInventory card = new CardInventory(unitName, 1, false);

		_NewEnemy = false;
		_Level = 1;
		this.unitObj = unit;
		this.unitName = unitName;

		this._Speed = card.durationSpeed;
		// Dividing by 100f keeps the percentage in floating point, so power 7 with 10% gives 7.7
		// before MathP.Rounding.
		this._Damage = MathP.Rounding(card.power + (card.power / 100f) * data._BuffDamagePercent);

		this._MaxHP = MathP.Rounding(card.maxHP + (card.maxHP / 100f) * data._BuffHealthPercent);
		this._Defense = MathP.Rounding(card.defense + (card.defense / 100f) * data._BuffDefentPercent);
		this._Armor = MathP.Rounding(card.armor + (card.armor / 100f) * data._BuffArmorPercent);
		this._MagicRes = MathP.Rounding(card.magicRes + (card.magicRes / 100f) * data._BuffMagicPercent);

		this._ArangeAttack = card.range;
		this._IdieTime = card.idieTime;
	}
	/// <summary>
	/// Each buff is multiplied by difficult - 1, so difficulty 1 keeps the card's base stats. At
	/// difficulty 3 a 20% buff adds 40%, turning power 50 into 70. Reward is always 12 here.
	/// </summary>
	public EnemyApproaching(string unitName, PlayerData data, int difficult, int level, int max, bool isHero)
	{
		GameObject unit = Resources.Load("Units/" + unitName) as GameObject;
		
		CardInventory card = new CardInventory(unitName, level, false);

		_Max = max;
		_NewEnemy = false;
		_Level = 1;
		this.unitObj = unit;
		this.unitName = unitName;
		_Hero = isHero;
		_Level = level;
		this.reward = 12;
		this._Speed = card.durationSpeed;
		this._Damage = MathP.Rounding(card.power + (card.power / 100f) * data._BuffDamagePercent * (difficult - 1));
		
		this._MaxHP = MathP.Rounding(card.maxHP + (card.maxHP / 100f) * data._BuffHealthPercent * (difficult - 1));
		this._Defense = MathP.Rounding(card.defense + (card.defense / 100f) * data._BuffDefentPercent * (difficult - 1));
		this._Armor = MathP.Rounding(card.armor + (card.armor / 100f) * data._BuffArmorPercent * (difficult - 1));
		this._MagicRes = MathP.Rounding(card.magicRes + (card.magicRes / 100f) * data._BuffMagicPercent * (difficult - 1));
		
		this._ArangeAttack = card.range;
		this._IdieTime = card.idieTime;
	}
	/// <summary>
	/// Rebuilds an existing entry for a new difficulty. Name, level, count, hero flag and reward
	/// are kept, and the stats are worked out again from the card.
	/// </summary>
	public EnemyApproaching(EnemyApproaching enemy, PlayerData data, int difficult)
	{
		GameObject unit = Resources.Load("Units/" + enemy.unitName) as GameObject;
		
		CardInventory card = new CardInventory(enemy.unitName, enemy._Level, false);
		// Clears _NewEnemy when more stars are stored than levelToPlay and the last stored entry
		// has _WinVeryHard; otherwise the flag is copied.
		if (data.myLevelStar.Count > data.levelToPlay && data.myLevelStar[data.myLevelStar.Count - 1]._WinVeryHard)
				_NewEnemy = false;
		else
			_NewEnemy = enemy._NewEnemy;

		_Hero = enemy._Hero;
		_Max = enemy._Max;
		_Level = enemy._Level;
		unitObj = unit;
		unitName = enemy.unitName;
		reward = enemy.reward;
		_Speed = card.durationSpeed;
		_Damage = MathP.Rounding(card.power + (card.power / 100f) * data._BuffDamagePercent * (difficult - 1));
		
		_MaxHP = MathP.Rounding(card.maxHP + (card.maxHP / 100f) * data._BuffHealthPercent * (difficult - 1));
		_Defense = MathP.Rounding(card.defense + (card.defense / 100f) * data._BuffDefentPercent * (difficult - 1));
		_Armor = MathP.Rounding(card.armor + (card.armor / 100f) * data._BuffArmorPercent * (difficult - 1));
		_MagicRes = MathP.Rounding(card.magicRes + (card.magicRes / 100f) * data._BuffMagicPercent * (difficult - 1));
		
		_ArangeAttack = card.range;
		_IdieTime = card.idieTime;
	}


	public int _curNumber{ get; set; }

	public GameObject unitObj{ get; set; }

	public int _Damage{ get; set; }

	public int _MaxHP{ get; set; }

	public int _Defense{ get; set; }

	public int _Armor{ get; set; }

	public int _MagicRes{ get; set; }

	public float _ArangeAttack{ get; set; }

	public float _Speed{ get; set; }

	public float _IdieTime{ get; set; }
}

[System.Serializable]
public class HeroWaveAttack
{
	public int _EnemyApproachingID;
	public float _UnitDelay;
}

[System.Serializable]
public class NormalWaveAttack
{
	public int _EnemyApproachingID;
	public float _UnitDelay;
	public int _MaxUnit;
	public float _WaveDelay;

}

[System.Serializable]
public class CounterattackWaveAttack
{
	public enum TimeAttack
	{
		Rush,
		Long,
		Berlin,
		LastStand
	}

	public int _EnemyApproachingID;
	public float _UnitDelay;
	public int _MaxUnit;
	public TimeAttack _Condition;

}

[System.Serializable]
public class EnemySkill
{
	public Texture2D card;
	public string _SkillName;
	public float delayTime;
	public int _SkillLevel;
	public int _Number;

	/// <summary>
	/// Copies every field, then loads Resources/Skill/&lt;name&gt;Zone; zone is null when no such
	/// prefab exists.
	/// </summary>
	public EnemySkill(EnemySkill skill)
	{
		card = skill.card;
		_SkillName = skill._SkillName;
		delayTime = skill.delayTime;
		_SkillLevel = skill._SkillLevel;
		_Number = skill._Number;
		zone = Resources.Load("Skill/" + _SkillName + "Zone") as GameObject;
	}

	public GameObject zone{ get; set; }

}
