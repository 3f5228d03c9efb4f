/*
 * Level-select button logic. ChoseBT decides whether the chosen level plays its intro and moves to
 * the unit shop menu. CheckMode saves or restores the player's unit and skill selections around
 * the special levels 999 and 997.
 */
using UnityEngine;

public class LoadBT : MonoBehaviour
{
	public SoundControl _MenuControl;
	public SoundControl tic { get; set; }
	public LevelManager lv { get; set; }
	
	public void ChoseBT()
	{	
		if (lv)
		{
			if (_MenuControl)
			{
				_MenuControl.PlayButton();
			}
			// The intro plays only when the level to play is past introUnlock and lv has an intro.
			if (PlayerData.Data.introUnlock < PlayerData.Data.levelToPlay && lv.haveIntro)
				PlayerData.Data.HaveIntro = true;
			else
				PlayerData.Data.HaveIntro = false;
			ApLoadLevel _AppLoad = GameObject.Find("MenuControl").GetComponent<ApLoadLevel>();
			_AppLoad.LoadMenu("ChooseLevel", "ShopingUnit", false);
		}
	}
	
	public void CheckMode()
	{
		
		// PlaySpecicalLevel records that the normal selections are held in the Temp lists, so they
		// are backed up once on entering a special level and restored once on leaving. Example:
		// normal to 999 backs up; 999 to 997 only clears; 997 to level 5 clears and restores.
		if(!ApLoadLevel.PlaySpecicalLevel)
		{
			if(PlayerData.Data.levelToPlay == 999 || PlayerData.Data.levelToPlay == 997)
			{
				ApLoadLevel.PlaySpecicalLevel = true;
				
				PlayerData.Data.cardUnitUseTemp.Clear();
				PlayerData.Data.cardSkillUseTemp.Clear();
				
				foreach(var cardUnit in PlayerData.Data.cardUnitUse)
				{
					PlayerData.Data.cardUnitUseTemp.Add(cardUnit);
				}
				
				foreach(var cardSkill in PlayerData.Data.cardSkillUse)
				{
					PlayerData.Data.cardSkillUseTemp.Add(cardSkill);
				}
				
				PlayerData.Data.cardUnitUse.Clear();
				
				PlayerData.Data.cardSkillUse.Clear();
				
			}	
			else
			{
				ApLoadLevel.PlaySpecicalLevel = false;	
			}
		}
		else
		{
			PlayerData.Data.cardUnitUse.Clear();
			
			PlayerData.Data.cardSkillUse.Clear();
			
			if(PlayerData.Data.levelToPlay != 999 && PlayerData.Data.levelToPlay != 997)
			{
				ApLoadLevel.PlaySpecicalLevel = false;
				
				foreach(var cardUnit in PlayerData.Data.cardUnitUseTemp)
				{
					PlayerData.Data.cardUnitUse.Add(cardUnit);
				}
				
				foreach(var cardSkill in PlayerData.Data.cardSkillUseTemp)
				{
					PlayerData.Data.cardSkillUse.Add(cardSkill);
				}
				
			}
			else
			{
				ApLoadLevel.PlaySpecicalLevel = true;
			}
		}
	}
}
