/*
 * Tracks the battle clock, kills and end-of-battle rewards. Difficulty 0 or levels above 990 run
 * with no limit, marked by -999; level 999 shows survival time and level 997 shows kills.
 * Otherwise difficulty below 3 gets _TimeLimit and harder levels _VeryTimeLimit. CountTime runs
 * each second, starts a warning flash when time is low and destroys the player base when it runs
 * out. Medal and the gold formulas score the finished battle.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Battlelog : MonoBehaviour {

	public float _TimeLimit = 210;
	public float _VeryTimeLimit = 180;

	public Text _TimeRemainShow;
	public Text _BestScoreSurvival;
	public int _timeRemainWarning = 30;
	public InforUnitBar _PlayerBase;
	public InitializeIngame _Initialize;
	public int kill;
	public int lost;
	public int score;
	public Color _WarningColor;
	public AudioClip _WarningSound;
	public SoundControl _SoundControl;

	public float _timeStart{get;set;}
	public float timeRemain{get;set;}
	private bool _alive = true;
	private Color _oldColor;
	private float _timeLimit;
	private bool _warning;
	bool _arena;
	// Use this for initialization
	void Start () {
		_timeStart = Time.time;
		if(PlayerData.Data.levelDifficult == 0 || PlayerData.Data.levelToPlay > 990){
			_timeLimit = -999;
			if(PlayerData.Data.levelToPlay == 999){
				// SurvivalScore is in seconds; e.g. 135 gives mi 2 and se 15, shown as "Score
				// 2:15" with no zero padding.
				int mi = PlayerData.Data.SurvivalScore / 60;
				int se = PlayerData.Data.SurvivalScore - mi * 60;
				_BestScoreSurvival.text = "Score " + mi + ":" + se;
            }else if (PlayerData.Data.levelToPlay == 997){
                _arena = true;
                _TimeRemainShow.text = "0";
            }

        }
		else if(PlayerData.Data.levelDifficult < 3) _timeLimit = _TimeLimit;
		else _timeLimit = _VeryTimeLimit;
		_oldColor = _TimeRemainShow.color;
		InvokeRepeating("CountTime",0,1f);
	}
	
	public void KillEnemy(){
		kill++;
        if (_arena)
        {
            _TimeRemainShow.text = kill.ToString();
            // Each milestone needs the exact kill count and must not be received yet, so it fires
            // at most once per battle.
            if (kill == 100 && !PlayerData.Data._AchievementReceived.Contains("100 KILLS IN ARENA BATTLE"))
            {
                PlayerData.Data.ShowAchivementRunTimes("100 KILLS IN ARENA BATTLE", true);
            }
            if (kill == 250 && !PlayerData.Data._AchievementReceived.Contains("250 KILLS IN ARENA BATTLE"))
            {
                PlayerData.Data.ShowAchivementRunTimes("250 KILLS IN ARENA BATTLE", true);
            }
            if (kill == 1000 && !PlayerData.Data._AchievementReceived.Contains("1000 KILLS IN ARENA BATTLE"))
            {
                PlayerData.Data.ShowAchivementRunTimes("1000 KILLS IN ARENA BATTLE", true);
            }
            if (kill == 2500 && !PlayerData.Data._AchievementReceived.Contains("2500 KILLS IN ARENA BATTLE"))
            {
                PlayerData.Data.ShowAchivementRunTimes("2500 KILLS IN ARENA BATTLE", true);
            }
        }
	}
	void CountTime(){
		if(_timeLimit != -999){
			timeRemain = _timeLimit - (Time.time - _timeStart);
			// _warning makes the flashing coroutine start only once; once started it loops without
			// end.
			if(timeRemain < _timeRemainWarning && !_warning){
				_warning = true;
				StartCoroutine("ShowWarning");
			}
			if(timeRemain > 0){
				// The cast applies before the division; e.g. 125.7 seconds left gives 125, so mi 2
				// and se 5, shown as "2:5".
				int mi = (int)timeRemain/60;
				int se = (int)timeRemain - mi *60;
				if(se <= 0) se = 0;
				_TimeRemainShow.text = mi+":"+se;
			}else{
				// _alive keeps Die from being called again on later ticks after time is up.
				if(_alive){
					_alive = false;
					_PlayerBase.curHP = 0;
					_PlayerBase.Die();
				}
			}
		}else{
			if(PlayerData.Data.levelToPlay == 999){
				int i = (int)(Time.time - _timeStart);
				int mi = i /60;
				int se = i - mi * 60;
				_TimeRemainShow.text = mi+":"+se;
				// Only the label changes when the run beats SurvivalScore; the stored score is not
				// written here.
				if(i > PlayerData.Data.SurvivalScore){
					_BestScoreSurvival.text = _TimeRemainShow.text;
				}
			}
		}
	}
	
	IEnumerator ShowWarning () {
		while(true){
			yield return new WaitForSeconds(0.5f);
			_TimeRemainShow.color = _WarningColor;
			_SoundControl.PlayOneSound(_WarningSound);
			yield return new WaitForSeconds(0.5f);
			_TimeRemainShow.color = _oldColor;
		}
	}
	
	public int Medal(){
		if(PlayerData.Data.levelToPlay != 998){
			if(lost == 0) lost = 1;
			// Difficulty up to 2 allows 180 and 240 seconds for three and two medals, harder
			// levels 150 and 210. Three also needs at least 75% base HP and two more than 35%;
			// e.g. maxHP 1000, curHP 500 at 200 seconds gives 2.
			if(PlayerData.Data.levelDifficult <= 2){
				if(_PlayerBase.curHP >= _PlayerBase.maxHP/100f*75 && Time.time - _timeStart < 180) return 3;
				if(_PlayerBase.curHP > _PlayerBase.maxHP/100f*35 && Time.time - _timeStart < 240) return 2;
				return 1;
			}else{
				if(_PlayerBase.curHP >= _PlayerBase.maxHP/100f*75 && Time.time - _timeStart < 150) return 3;
				if(_PlayerBase.curHP > _PlayerBase.maxHP/100f*35 && Time.time - _timeStart < 210) return 2;
				return 1;
			}
		}else{
			// Level 998 always earns three medals.
			return 3;
		}

	}
	
	/// <summary>
	/// E.g. level 4 gives 100 + 100 = 200 gold.
	/// </summary>
	public int CompleteGold(int level){
		return 100 + 25 * level;
	}
	
	/// <summary>
	/// E.g. level 4 with 3 stars gives (40 + 40) * 3 = 240 gold.
	/// </summary>
	public int StarGold(int level, int star){
		return (40 + 10 * level) * star;
	}
}
