/*
 * Sends Google Analytics event hits built from three fields. The button methods overwrite those
 * fields and then call SendEvent, so the values persist between calls.
 */
using UnityEngine;

public class GoogleAnalyticsLog : MonoBehaviour
{
    public string _EventLabel;
    public int _EventValue;
    public string _Action;

    public void SendEvent()
    {
        GoogleAnalytics.Client.CreateHit(GoogleAnalyticsHitType.EVENT);
        GoogleAnalytics.Client.SetEventCategory(string.Empty);
        GoogleAnalytics.Client.SetEventAction(_Action);
        GoogleAnalytics.Client.SetEventLabel(_EventLabel);
        // A zero value is left off the hit; the -1 that PlayGame uses is still sent.
        if(_EventValue != 0)
        {
            GoogleAnalytics.Client.SetEventValue(_EventValue);
        }
        GoogleAnalytics.Client.Send();
    }

    public void PlayGame()
    {
        _EventLabel = "BTN_START";
        _EventValue = PlayerData.Data.levelToPlay;
        // levelToPlay 999 and 997 map to PLAY_SUR and PLAY_ARE with value -1; every other level
        // reports PLAY_CAMPAIGN with the level number.
        if (_EventValue == 999)
        {
            _EventValue = -1;
            _Action = "PLAY_SUR";
        }
        else if (_EventValue == 997)
        {
            _EventValue = -1;
            _Action = "PLAY_ARE";
        }
        else
        {
            _Action = "PLAY_CAMPAIGN";
        }
        SendEvent();
    }

    public void BuyCard(string cardName)
    {
        _EventLabel = "BTN_BUY_CARD";
        _Action = "BUY";
        _EventValue = 0;
        SendEvent();
    }

    public void UpgraCard(string cardName, int level)
    {
        _EventLabel = "BTN_UGRA_CARD";
        _Action = "UGRA";
        _EventValue = level;
        SendEvent();
    }
}
