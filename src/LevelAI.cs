/*
 * Holds one level's enemy setup, loaded from Resources/LevelAI: spawn tables for waves,
 * counterattacks and heroes, enemy and skill lists, unlock and gold rewards, and enemy base health
 * (10000 unless set).
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelAI : MonoBehaviour
{
    public NormalWaveAttack[] _NormalWaveAttacks;
    public CounterattackWaveAttack[] _Counter;

    public HeroWaveAttack[] _Hero;
    
    public List<EnemyApproaching> AI = new List<EnemyApproaching>();
    public List<EnemySkill> AISkill = new List<EnemySkill>();

	public string[] SkillCardUnlock;
	public string[] UnitCardUnlock;
    public string[] BossCardUnlock;
    public int goldAward;

    public int _AIBaseHealth = 10000;

    public GameObject _BaseObject;
}
