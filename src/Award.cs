/*
 * Computes and shows the end-of-battle reward when the result screen starts. It reads kills, start
 * time, remaining time and medal from the Battlelog object and picks a branch from
 * PlayerData.Data.levelToPlay. Each branch fills the result Text fields, adds gold to
 * PlayerData.Data and saves. Levels 997 and 999 have their own formulas and hide the fields they
 * don't use, 998 grants a fixed 200, and every other level sums several gold sources.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Cloud.Analytics;
using System.Collections.Generic;
public class Award : MonoBehaviour {
    public GameObject[] _Text;
    public RectTransform _Rect;
    public Text _Killshow;
    public Text _Timeshow;
    public Text _MoneyStarshow;
    public Text _Total;
    public Text _Tut;

    string timeShow;
    private Battlelog bl;

    int curMoneyStar;
    int _moneyCompete;
    int _moneyStar;
    int curStar;
    int _star;
    float _dentaTime;
    Vector2 oldPos;
    int _completeGold;
    void Start()
    {
        bl = GameObject.Find("Battlelog").GetComponent<Battlelog>();
        oldPos = _Rect.anchoredPosition;

        _star = bl.Medal();

        if (PlayerData.Data.levelToPlay != 998)
        {
            PlayerData.Data._UltimateMobileScripts.ShowFullScreenAds(30);
            _moneyStar = bl.StarGold(PlayerData.Data.levelToPlay, _star);
            _moneyCompete = bl.CompleteGold(PlayerData.Data.levelToPlay);
            // Elapsed time is cast to whole seconds before dividing; e.g. 125.7 s gives minute 2
            // and seconds 5, shown as "2 : 5" with no zero padding.
            int minute = (int)(Time.time - bl._timeStart) / 60;
            int seconds = (int)(Time.time - bl._timeStart) - minute * 60;
            timeShow = minute + " : " + seconds;
            if (PlayerData.Data.levelToPlay == 997)
            {
                _Killshow.text = bl.kill.ToString();
                _Total.text = Mathf.Round(bl.kill * 5).ToString();
                PlayerData.Data.ArenaScore = bl.kill;
                PlayerData.Data.gold += bl.kill * 5;
                _Timeshow.gameObject.SetActive(false);
                _MoneyStarshow.gameObject.SetActive(false);
            }
            else if (PlayerData.Data.levelToPlay == 999)
            {
                _Timeshow.text = timeShow.ToString();
                _Total.text = Mathf.Round((Time.time - bl._timeStart) * 4).ToString();
                float survived = Time.time - bl._timeStart;
                // The gold credit truncates elapsed seconds before multiplying, so 10.9 s credits
                // 40. The best score is replaced only when this run lasted longer.
                PlayerData.Data.gold += (int)(Time.time - bl._timeStart) * 4;
                if (PlayerData.Data.SurvivalScore < survived)
                    PlayerData.Data.SurvivalScore = (int)survived;
                _Killshow.gameObject.SetActive(false);
                _MoneyStarshow.gameObject.SetActive(false);
            }
            else
            {
                _Killshow.text = bl.kill.ToString();
                _Timeshow.text = timeShow.ToString();
                _MoneyStarshow.text = _star.ToString();


                // Sums kills, completion gold, medal gold and half the remaining time passed
                // through MathP.Rounding; e.g. 12 kills with 50 and 30 gold give 92 plus that time
                // part.
                int total = bl.kill + _moneyCompete + _moneyStar + MathP.Rounding(bl.timeRemain / 2);
                _Total.text = total.ToString();
                PlayerData.Data.gold += total;
            }

            
            SaveGame.Save();
        }
        else
        {
            print("start tutorial");
            foreach (GameObject text in _Text)
            {
                text.SetActive(false);
            }
            _Timeshow.text = _Killshow.text = _MoneyStarshow.text = "";
            _Tut.text = "Tutorial completed : 200";
            PlayerData.Data.gold += 200;
            Achievement.TutorialCombat = true;
            // Clears the chosen unit and skill cards before SaveGame.Save, so the saved data holds
            // empty selections.
            PlayerData.Data.cardUnitUse.Clear();
            PlayerData.Data.cardSkillUse.Clear();
            SaveGame.Save();
        }

    }
    /// <summary>
    /// Loops until stopped. After each 0.01 s wait through CoroutineUtil.WaitForRealSeconds it
    /// moves _Rect to a random point up to 5 units on each axis from oldPos, which Start records.
    /// </summary>
    IEnumerator Vibrate()
    {
        while (true)
        {
            yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.01f));
            _Rect.anchoredPosition = new Vector3(oldPos.x + Random.Range(-5f, 5f), oldPos.y + Random.Range(-5f, 5f));
        }
    }

}
