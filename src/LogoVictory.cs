/*
 * Handles the end of the victory logo animation. Start fixes a target star count. When
 * StopAnimation is called with that count, it logs an analytics event for even levels, returns the
 * animator to normal update mode and shows the medal card background.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using System.Collections.Generic;

public class LogoVictory : MonoBehaviour {
    public AudioClip _Sound;
    public Animator ani;
    public Medal _Medal;
    private Battlelog bl;
    int star;
    void Start()
    {
        bl = GameObject.Find("Battlelog").GetComponent<Battlelog>();
        if (PlayerData.Data.levelToPlay==997 || PlayerData.Data.levelToPlay==999)
        {
            // Levels 997 and 999 always target 3 stars instead of the Battlelog medal.
            star=3;
        }
        else
        {
            star = bl.Medal();
        }
        
    }

    public void SoundStarUp()
    {
        Camera.main.GetComponent<SoundControl>().PlayOneSound(_Sound);
    }

    public void StopAnimation(int status)
    {
        if (status == star)
        {
            if (PlayerData.Data.levelToPlay % 2 == 0)
            {
            string levelName = "Level " + PlayerData.Data.levelToPlay;
            Dictionary<string, object> eventData = new Dictionary<string, object>();
            eventData.Add("So lan choi", 1);
            UnityAnalytics.CustomEvent(levelName, eventData);
            }
            ani.updateMode = AnimatorUpdateMode.Normal;	
            _Medal.ShowCardBG();
        }
    }
}
