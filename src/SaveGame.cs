/*
 * Saves the current profile's progress to PlayerPrefs using PlayerPrefsX array helpers. Save
 * builds fourteen key names, each ending in the profile index, and stores that key list under the
 * bare index. It then writes, under those keys, the card names and levels, a packed int array of
 * counters, per-level star data, achievement flags and id lists, and a packed bool array. Three
 * more values go to separately named keys. If _SaveOnEnable is set, OnEnable calls Save
 * automatically; otherwise callers use the static method directly.
 */
using UnityEngine;
using System.Collections.Generic;

public class SaveGame : MonoBehaviour {

    public bool _SaveOnEnable;

    void OnEnable()
    {
        if (_SaveOnEnable)
        {
            Save();
        }
    }

    public static void Save()
    {
        // Adding this index to every key keeps the profiles apart. For example, profile 2 writes
        // "myUnitCardName2".
        int profileIndex = PlayerData.Data.currentProfileIndex; // Profile pointed by the player

        string[] KeyArray = new string[14];

        KeyArray[0] = "myskillCardName" + profileIndex;
        KeyArray[1] = "myUnitCardName" + profileIndex;

        KeyArray[2] = "mySkillCardLevel" + profileIndex;
        KeyArray[3] = "myUnitCardLevel" + profileIndex;

        KeyArray[4] = "blabla" + profileIndex;

        KeyArray[5] = "myLevelStart" + profileIndex;
        KeyArray[6] = "mySeconLevelStart" + profileIndex;
        KeyArray[7] = "unlockVeryHard" + profileIndex;

        KeyArray[8] = "achivement" + profileIndex;
        KeyArray[9] = "achivementWait" + profileIndex;
        KeyArray[10] = "achivementRecei" + profileIndex;


        KeyArray[11] = "unitUnlock" + profileIndex;
        KeyArray[12] = "skillUnlock" + profileIndex;

        KeyArray[13] = "blaBool" + profileIndex;

        // The key list is stored under the index as a string, for example "2".
        PlayerPrefsX.SetStringArray(profileIndex+"", KeyArray);

        List<string> nameCard = new List<string>();
        List<int> levelCard = new List<int>();

        // Names and levels are filled in the same loop, so index i of both saved arrays describes
        // the same card. The unit-card loop below works the same way.
        foreach (MyCard card in PlayerData.Data.mySkillCard)
        {
            nameCard.Add(card.cardName);
            levelCard.Add(card.level); 
        }

        PlayerPrefsX.SetStringArray(KeyArray[0], nameCard.ToArray());
        PlayerPrefsX.SetIntArray(KeyArray[2], levelCard.ToArray());

        List<string> mnameCard = new List<string>();
        List<int> mlevelCard = new List<int>();

        foreach (MyCard card in PlayerData.Data.myUnitCard)
        {
            mnameCard.Add(card.cardName);
            mlevelCard.Add(card.level);
        }

        PlayerPrefsX.SetStringArray(KeyArray[1], mnameCard.ToArray());
        PlayerPrefsX.SetIntArray(KeyArray[3], mlevelCard.ToArray());

        // The position of each value in this array is its meaning: gold is at 0 and ArenaScore at
        // 14. Reordering or inserting entries shifts every later value for anything that reads the
        // array back.
        int[] otherTemp = new int[15] { PlayerData.Data.gold, PlayerData.Data.mana, PlayerData.Data.introUnlock , PlayerData.Data.SurvivalScore , PlayerData.Data._GoldBuy , Achievement.EnemyKilled , Achievement.UseSpell , Achievement.StarAchivementEarn , Achievement.StarEarned , Achievement.MaxLevelUnit , Achievement.MaxLevelHero , Achievement.MaxLevelSpell , Achievement.GoldUsed , Achievement.AchivementGoldUsed,
            PlayerData.Data.ArenaScore};


        PlayerPrefsX.SetIntArray(KeyArray[4], otherTemp);

        List<int> tempStar = new List<int>();
        List<int> tempStarVeryHard = new List<int>();
        List<bool> winVeryHard = new List<bool>();

        // This builds three parallel lists with one entry per LevelStar, in list order, so index i
        // refers to the same level in all three.
        foreach (LevelStar star in PlayerData.Data.myLevelStar)
        {
            tempStar.Add(star._LevelStar);
            tempStarVeryHard.Add(star._LevelStarVeryHard);
            winVeryHard.Add(star._WinVeryHard);
        }

        List<bool> tempstatusAchi = new List<bool>();

        foreach (AchievementStatus status in Achievement.Achievements)
        {
            tempstatusAchi.Add(status._Status);
        }

        // As with otherTemp, each flag's meaning is its position in the array.
        bool[] otherBool = new bool[6] { Achievement.Tutorial , Achievement.GetFreeGold , Achievement.TutHeroSkill , PlayerData.Data.Liked, Achievement.ShowNoticeSpecLevel, Achievement.TutorialCombat };

        PlayerPrefsX.SetIntArray(KeyArray[5], tempStar.ToArray());
        PlayerPrefsX.SetIntArray(KeyArray[6], tempStarVeryHard.ToArray());
        PlayerPrefsX.SetBoolArray(KeyArray[7], winVeryHard.ToArray());

        PlayerPrefsX.SetBoolArray(KeyArray[8], tempstatusAchi.ToArray());

        PlayerPrefsX.SetStringArray(KeyArray[9], PlayerData.Data._AchievementIdWait.ToArray());
        PlayerPrefsX.SetStringArray(KeyArray[10], PlayerData.Data._AchievementReceived.ToArray());
        PlayerPrefsX.SetStringArray(KeyArray[11], PlayerData.Data.unitCardUnlocked.ToArray());
        PlayerPrefsX.SetStringArray(KeyArray[12], PlayerData.Data.skillCardUnlocked.ToArray());

        PlayerPrefsX.SetBoolArray(KeyArray[13], otherBool);

        // These values skip the key array and use fixed prefixes plus the profile index.
        PlayerPrefs2.SetBool("LikeTwi" + profileIndex, PlayerData.Data.Liked_Twi);
        PlayerPrefs2.SetBool("LikeTum" + profileIndex, PlayerData.Data.Liked_Tum);
        PlayerPrefs.SetInt("Click" + profileIndex, PlayerData.Data.Click);

    }
}
