/*
 * Runs the enemy side of a battle. On Awake it reads the level to play. It then either builds the
 * survival or arena wave tables, or loads a LevelAI prefab and builds a difficulty-scaled enemy
 * list from it. Every spawn goes through BuyUnit, which instantiates the unit, writes its stats
 * into its components and counts it against that enemy's cap; EnemyDie lowers the count again.
 * Repeating coroutines drive normal waves, heroes, skills and level-ups. Long, Berlin and
 * LastStand start one-off counterattack waves when other code calls them, as the LongAI trigger
 * does.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyInstantiate : MonoBehaviour
{
    [HideInInspector]
    public List<EnemyApproaching> enemys = new List<EnemyApproaching>();

    [HideInInspector]
    public List<EnemySkill> skills = new List<EnemySkill>();

    public string[] _HeroRandom;
    public Wave[] _WaveSurvival;
    
    public Wave[] _WaveArena;
    
    public CashSkillAlert _Alert;

    public Transform spawnPoint;
    public RectTransform _Canvas;
    public InforUnitBar _PlayerBase;
    public GameObject _SurviveTopScoreDisplay;

    protected bool paused;

    /// <summary>
    /// Subtracted from every normal wave's start delay, so raising it shortens each later cycle's
    /// wait.
    /// </summary>
    public float GolbinTime { get; set; }

    private Vector3 spawnPos;
    private InforUnitBar health;
    private int currentLevel;
    private GameObject AI;

    public LevelAI LevelAI { get; set; }

    public GameObject _NewEnemyHUB;

    private float _SpawnNormalTime;
    private int _difficult;
    private bool _LashStand;
    /// <summary>
    /// Time of Awake. Survival and arena waves stop spawning once the time since then reaches a
    /// wave's _EndTime.
    /// </summary>
    private float _startTime;

    private bool _isSurvival;

    /// <summary>
    /// _heroRandom and _heroRandomCooldown are read with the same index. They line up only when
    /// each name in _HeroRandom matches exactly one unit card.
    /// </summary>
    private List<EnemyApproaching> _heroRandom;
    private List<float> _heroRandomCooldown;
    /// <summary>
    /// True while a random hero is alive; HeroRandomDie clears it so the next one can spawn.
    /// </summary>
    private bool _heroRandomAlive;

    void Awake()
    {
        _startTime = Time.time;
        // health must be set before LoadLevelAI, which writes its maxHP.
        health = GetComponent<InforUnitBar>();
        LoadLevelAI();
    }

    void LoadLevelAI()
    {
        currentLevel = PlayerData.Data.levelToPlay;
        spawnPos = spawnPoint.position;
        _Alert._Flash._OnGUI = false;

        #region Special Levels
        // Levels 999 and 997 use the wave tables instead of a prefab. Both bases get 999 max HP,
        // and the method returns before enemys is filled, so EnemyDie never finds a match on these
        // levels.
        if (currentLevel == 999 || currentLevel == 997)
        {
            GetComponent<InforUnitBar>().enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;
            _difficult = 1;
            health.maxHP = _PlayerBase.maxHP = 999;

            _SurviveTopScoreDisplay.SetActive(true);

            if (currentLevel == 999)
            {
                // InstanceMode must run first, because both coroutines read each entry's
                // _EnemyApproaching. Each wave gets its own spawn coroutine and its own level-up
                // coroutine.
                InstanceMode(_WaveSurvival);
                _isSurvival = true;
                for (int i = 0; i < _WaveSurvival.Length; i++)
                {
                    StartCoroutine("InstanceSurvivalFirst", i);
                    StartCoroutine("IncreaseLevelsSurvival", i);
                }
            }
            else
            {
                InstanceMode(_WaveArena);
                for (int i = 0; i < _WaveArena.Length; i++)
                {
                    StartCoroutine("InstanceSurvivalFirst", i);
                    StartCoroutine("IncreaseLevelsSurvival", i);
                }
            }
            return;
        }
        #endregion

        // Loads a prefab named after the level number, e.g. level 12 loads LevelAI/12.
        AI = Resources.Load("LevelAI/" + currentLevel) as GameObject;
        LevelAI = AI.GetComponent<LevelAI>();
        health.maxHP = _PlayerBase.maxHP = LevelAI._AIBaseHealth;
        _difficult = PlayerData.Data.levelDifficult;

        // enemys keeps the order of LevelAI.AI, because every _EnemyApproachingID indexes into it.
        foreach (EnemyApproaching e in LevelAI.AI)
        {
            enemys.Add(new EnemyApproaching(e, PlayerData.Data, _difficult));
        }

        foreach (EnemySkill sk in LevelAI.AISkill)
        {
            skills.Add(new EnemySkill(sk));
        }

        if (skills.Count != 0)
        {
            foreach (EnemySkill s in skills)
            {
                StartCoroutine("CastSkill", s);
            }
        }
        // Level 998 spawns the first enemy once and starts no waves, heroes or counterattacks;
        // skills have already started above.
        if (currentLevel == 998)
        {
            BuyUnit(enemys[0]);
        }
        else
        {
            // Rush only fires at difficulty 3 or above.
            Rush();
            foreach (NormalWaveAttack wave in LevelAI._NormalWaveAttacks)
            {
                StartCoroutine("SpawnWave", wave);
            }
            if (LevelAI._Hero.Length > 0)
            {
                StartCoroutine("FirstSpawnHero", LevelAI._Hero[0]);
            }
            if (PlayerData.Data.levelDifficult == 3)
            {
                if (LevelAI._Hero.Length >= 2)
                {
                    StartCoroutine("FirstSpawnHero", LevelAI._Hero[1]);
                }
                if (_HeroRandom.Length != 0)
                {
                    _heroRandomCooldown = new List<float>();
                    _heroRandom = new List<EnemyApproaching>();
                    foreach (string hero in _HeroRandom)
                    {
                        EnemyApproaching e = new EnemyApproaching(hero, PlayerData.Data, 3, PlayerData.Data.levelToPlay, 1, true);
                        _heroRandom.Add(e);
                        foreach (CardInventory card in PlayerData.Data._UnitCardData)
                        {
                            if (card.cardName == hero)
                            {
                                _heroRandomCooldown.Add(card.coolDown);
                            }
                        }
                    }
                    StartCoroutine("SpawnHeroRandom");
                }
            }
        }
    }

    IEnumerator SpawnHeroRandom()
    {
        int idRandom = Random.Range(0, _HeroRandom.Length);
        yield return new WaitForSeconds(_heroRandomCooldown[idRandom] * 0.8f);
        EnemyApproaching e = _heroRandom[idRandom];
        while (_heroRandomAlive)
        {
            yield return null;
        }
        _heroRandomAlive = true;
        BuyUnit(e);
        StartCoroutine("SpawnHeroRandom");
    }

    IEnumerator FirstSpawnHero(HeroWaveAttack hero)
    {
        // The first spawn comes after _UnitDelay / 2.5, e.g. 20 gives 8 seconds. SpawnHero then
        // spawns at once and again every _UnitDelay, with no end.
        yield return new WaitForSeconds(hero._UnitDelay / 2.5f);
        StartCoroutine("SpawnHero", hero);
    }

    IEnumerator SpawnHero(HeroWaveAttack hero)
    {
        BuyUnit(enemys[hero._EnemyApproachingID]);
        yield return new WaitForSeconds(hero._UnitDelay);
        StartCoroutine("SpawnHero", hero);
    }

    IEnumerator SpawnWave(NormalWaveAttack wave)
    {
        // Example: _WaveDelay 10, GolbinTime 2, and three units 1 second apart spawn at 9, 10 and
        // 11 seconds. The next cycle then starts its own 8-second wait.
        int spawnCount = 0;
        yield return new WaitForSeconds(wave._WaveDelay - GolbinTime);
        while (spawnCount < wave._MaxUnit)
        {
            spawnCount += 1;
            yield return new WaitForSeconds(wave._UnitDelay);
            BuyUnit(enemys[wave._EnemyApproachingID]);
        }
        StartCoroutine("SpawnWave", wave);
    }

    IEnumerator InstanceSurvivalFirst(int waveId)
    {
        if(_isSurvival)
            yield return new WaitForSeconds(_WaveSurvival[waveId]._StartTime);
        else
            yield return new WaitForSeconds(_WaveArena[waveId]._StartTime);
        StartCoroutine("InstanceSurvival", waveId);
    }

    IEnumerator InstanceSurvival(int waveId)
    {
        // Spawns a random enemy from the wave, waits that enemy's _TimeDelay and repeats. The
        // chain stops at the first check made after _EndTime.
        if (_isSurvival)
        {
            if (Time.time - _startTime < _WaveSurvival[waveId]._EndTime)
            {
                EnemyWave enemy = _WaveSurvival[waveId]._EnemyWave[Random.Range(0, _WaveSurvival[waveId]._EnemyWave.Length)];
                BuyUnit(enemy._EnemyApproaching);
                yield return new WaitForSeconds(enemy._TimeDelay);
                StartCoroutine("InstanceSurvival", waveId);
            }
        }
        else
        {
            if (Time.time - _startTime < _WaveArena[waveId]._EndTime)
            {
                EnemyWave enemy = _WaveArena[waveId]._EnemyWave[Random.Range(0, _WaveArena[waveId]._EnemyWave.Length)];
                BuyUnit(enemy._EnemyApproaching);
                yield return new WaitForSeconds(enemy._TimeDelay);
                StartCoroutine("InstanceSurvival", waveId);
            }
        }
    }

    IEnumerator CastSkill(EnemySkill sk)
    {
        // The count drops before the cast, so _Number 3 gives three casts delayTime apart, and 1
        // or less gives one cast.
        sk._Number -= 1;
        yield return new WaitForSeconds(sk.delayTime);
        _Alert.StartAlert();
        _Alert._OnGUI = true;
        _Alert.originImage = sk.card;
        _Alert.ST();
        // The zone appears at the world origin, and EndAlert hides the alert 1.5 seconds later.
        GameObject zone = Instantiate(sk.zone, Vector2.zero, Quaternion.identity) as GameObject;
        zone.tag = "EnemyZone";
        StartCoroutine("EndAlert");

        if (sk._Number > 0)
        {
            StartCoroutine("CastSkill", sk);
        }
    }

    IEnumerator EndAlert()
    {
        yield return new WaitForSeconds(1.5f);
        _Alert._OnGUI = false;
        _Alert.EndAlert();
    }

    IEnumerator ShowNewEnemy(string name)
    {
        yield return new WaitForSeconds(1f);
        GameObject hub = Instantiate(_NewEnemyHUB);
        hub.GetComponent<RectTransform>().SetParent(_Canvas);
        NewEnemy newEnemy = hub.GetComponent<NewEnemy>();
        newEnemy._EnemyName = name;

        GetComponent<NewEnemys>().ShowEnemyInfo(newEnemy);
    }

    void BuyUnit(EnemyApproaching enemy)
    {
        // Nothing spawns while the alive count is at the cap. _curNumber rises here and falls in
        // EnemyDie.
        if (enemy._curNumber < enemy._Max)
        {
            // The first spawn of an enemy flagged as new shows its info panel, but not on levels
            // 990 and above.
            if (enemy._NewEnemy && currentLevel < 990)
            {
                enemy._NewEnemy = false;
                StartCoroutine("ShowNewEnemy", enemy.unitName);
            }
            Vector2 pos = new Vector2(Random.Range(spawnPos.x - 0.5f, spawnPos.x + 0.5f), spawnPos.y);
            GameObject unitObj = Instantiate(enemy.unitObj, pos, spawnPoint.rotation) as GameObject;
            unitObj.tag = "Enemy";
            unitObj.layer = 9;

            UnitAttack unitAtk = unitObj.GetComponent<UnitAttack>();
            unitAtk.damage = enemy._Damage;

            // These values are set straight after Instantiate and before AIMove.Start, which
            // copies speed and randomizes the range. The Enemy tag makes the unit cast its ray to
            // the left.
            AIMove unitMove = unitObj.GetComponent<AIMove>();
            unitMove.OriginArange = enemy._ArangeAttack;
            unitMove.speed = enemy._Speed;
            unitMove.targetTag = "Player";
            unitMove.mask.value = 256;

            unitObj.GetComponentInChildren<SpriteMelee>().idieTime = enemy._IdieTime;

            InforUnitBar unitInfor = unitObj.GetComponent<InforUnitBar>();
            unitInfor.gold = enemy.reward;
            unitInfor.maxHP = enemy._MaxHP;
            unitInfor.defense = enemy._Defense;
            unitInfor.armor = enemy._Armor;
            unitInfor.magicRes = enemy._MagicRes;
            unitInfor.Properties = new Unit(PlayerData.Data, enemy.unitName);

            enemy._curNumber += 1;
        }
    }

    public void EnemyDie(string enemyName)
    {
        // Kill milestones count only while Achievement.Tutorial is true.
        if (Achievement.Tutorial)
        {
            Achievement.EnemyKilled++;
            if (Achievement.EnemyKilled == 1)
            {
                PlayerData.Data.ShowAchivementRunTimes("FIRST BLOOD", true);
            }
            else if (Achievement.EnemyKilled == 100)
            {
                PlayerData.Data.ShowAchivementRunTimes("100 KILL", true);
            }
            else if (Achievement.EnemyKilled == 1000)
            {
                PlayerData.Data.ShowAchivementRunTimes("1000 KILL", true);
            }
            if (Achievement.EnemyKilled == 10000)
            {
                PlayerData.Data.ShowAchivementRunTimes("10000 KILL", true);
            }
            if (Achievement.EnemyKilled == 100000)
            {
                PlayerData.Data.ShowAchivementRunTimes("100000 KILL", true);
            }
        }
        // Frees one cap slot in the first entry with this unit name.
        foreach (EnemyApproaching e in enemys)
        {
            if (e.unitName == enemyName)
            {
                e._curNumber -= 1;
                break;
            }
        }
    }

    IEnumerator CounterattackWaveAttackSpawn(CounterattackWaveAttack c)
    {
        int count = 0;
        while (count < c._MaxUnit)
        {
            yield return new WaitForSeconds(c._UnitDelay);
            BuyUnit(enemys[c._EnemyApproachingID]);
            count++;
        }
    }

    void Rush()
    {
        if (_difficult >= 3)
        {
            foreach (CounterattackWaveAttack c in LevelAI._Counter)
            {
                if (c._Condition == CounterattackWaveAttack.TimeAttack.Rush)
                {
                    StartCoroutine("CounterattackWaveAttackSpawn", c);
                }
            }
        }
    }

    public void Long()
    {
        // Long needs difficulty 2 or higher and starts its waves again on every call.
        if (_difficult >= 2)
        {
            foreach (CounterattackWaveAttack c in LevelAI._Counter)
            {
                if (c._Condition == CounterattackWaveAttack.TimeAttack.Long)
                {
                    StartCoroutine("CounterattackWaveAttackSpawn", c);
                }
            }
        }
    }

    public void Berlin()
    {
        if (_difficult >= 3)
        {
            foreach (CounterattackWaveAttack c in LevelAI._Counter)
            {
                if (c._Condition == CounterattackWaveAttack.TimeAttack.Berlin)
                {
                    StartCoroutine("CounterattackWaveAttackSpawn", c);
                }
            }
        }
    }

    public void LastStand()
    {
        // LastStand runs at most once, guarded by _LashStand.
        if (_difficult >= 1 && !_LashStand)
        {
            _LashStand = true;
            foreach (CounterattackWaveAttack c in LevelAI._Counter)
            {
                if (c._Condition == CounterattackWaveAttack.TimeAttack.LastStand)
                {
                    StartCoroutine("CounterattackWaveAttackSpawn", c);
                }
            }
        }
    }

    void OnPauseGame()
    {
        paused = true;
    }

    void OnResumeGame()
    {
        paused = false;
    }

    IEnumerator IncreaseLevelsSurvival(int waveId)
    {
        // Never ends. Every _TimeToChangeLevel seconds, each enemy in the wave goes up one level.
        while (true)
        {
            if (_isSurvival)
            {
                yield return new WaitForSeconds(_WaveSurvival[waveId]._TimeToChangeLevel);
                int i = 0;
                while (i < _WaveSurvival[waveId]._EnemyWave.Length)
                {
                    IncreaseLevel(_WaveSurvival[waveId]._EnemyWave[i]._EnemyApproaching);
                    i++;
                }
            }
            else
            {
                yield return new WaitForSeconds(_WaveArena[waveId]._TimeToChangeLevel);
                int i = 0;
                while (i < _WaveArena[waveId]._EnemyWave.Length)
                {
                    IncreaseLevel(_WaveArena[waveId]._EnemyWave[i]._EnemyApproaching);
                    i++;
                }
            }
        }
    }

    void IncreaseLevel(EnemyApproaching enemy)
    {
        // Levels stop at 25. Each stat is the card's value at the new level plus the player's
        // percent buff; power 200 with a 10% buff gives 220 before rounding. BuyUnit uses the new
        // values on later spawns.
        if (enemy._Level < 25)
        {
            CardInventory c = new CardInventory(enemy.unitName, ++enemy._Level, false);
            enemy._Damage = MathP.Rounding(c.power + (c.power / 100f * PlayerData.Data._BuffDamagePercent));
            enemy._MaxHP = MathP.Rounding(c.maxHP + (c.maxHP / 100f * PlayerData.Data._BuffHealthPercent));
            enemy._Defense = MathP.Rounding(c.defense + (c.defense / 100f * PlayerData.Data._BuffDefentPercent));
            enemy._Armor = MathP.Rounding(c.armor + (c.armor / 100f * PlayerData.Data._BuffArmorPercent));
            enemy._MagicRes = MathP.Rounding(c.magicRes + (c.magicRes / 100f * PlayerData.Data._BuffMagicPercent));
        }        
    }

    public void InstanceMode(Wave[] wave)
    {
        // Gives each entry a new EnemyApproaching with a cap of 999 and the entry's reward. Its
        // delay is set to twice the first matching card's cooldown, e.g. 5 gives 10 seconds; if no
        // card matches, the delay is left unchanged.
        for (int i = 0; i < wave.Length; i++)
        {
            for (int j = 0; j < wave[i]._EnemyWave.Length; j++)
            {
                wave[i]._EnemyWave[j]._EnemyApproaching = new EnemyApproaching(wave[i]._EnemyWave[j]._UnitName, PlayerData.Data);
                wave[i]._EnemyWave[j]._EnemyApproaching._Max = 999;
                wave[i]._EnemyWave[j]._EnemyApproaching.reward = wave[i]._EnemyWave[j]._Reward;
                foreach (CardInventory card in PlayerData.Data._UnitCardData)
                {
                    if (card.cardName == wave[i]._EnemyWave[j]._UnitName)
                    {
                        wave[i]._EnemyWave[j]._TimeDelay = card.coolDown * 2f;
                        break;
                    }
                }
            }
        }
    }

    public void HeroRandomDie()
    {
        _heroRandomAlive = false;
    }
}
