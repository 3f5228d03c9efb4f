// Scene "1": the combat tutorial's overlay (level 998) and the shared hero-skill runner.
using UnityEngine;
using UnityEngine.UI;
using static Kit;

public static partial class BattleScene
{
	/// <summary>
	/// The guided steps of TutorialCombat: the intro ("1tongquan"), the two unit cards, the upgrade hint at 100 gold,
	/// the spell card, the tap on the unit that casts it, and the free-play hint ("5free"). Hidden until TaskBar starts it.
	/// </summary>
	static TutorialCombat Tutorial(GameObject canvas, TaskBar bar, MoneyControl gold, PauseGameBT pause, Button upgrade, Button cashZone, GameObject bg)
	{
		GameObject t = UI("TutorialCombat", canvas, 0, 0, false);
		TutorialCombat tut = t.AddComponent<TutorialCombat>();
		tut._Money = gold;
		tut._PauseBT = pause;
		tut._TaskBar = bar;
		tut._UpgraButton = upgrade;
		tut._CashSpellZone = cashZone;
		tut._Black = Picture("Black", t);
		tut._Black.enabled = false;
		tut._Point = (RectTransform)Picture("Point", t, false).transform;
		tut._Dialog = new[] { Label("Dialog1", t, "Your gold has come: buy a unit", false).gameObject, Label("Dialog2", t, "Your unit is fighting: help it with a spell", false).gameObject };
		tut._UpgraTut = Label("UpgradeTip", t, "Enough gold: upgrade your base", false).gameObject;
		tut._OtherTut = new[]
		{
			Step(t, tut, "1tongquan", "Units walk the lane to the enemy base. Gold comes by itself.", "TutNext1"),
			Label("2aboutUnit", t, "A second unit helps the first", false).gameObject,
			Label("3aboutSpell", t, "Spells cost mana", false).gameObject,
			Label("4cashSpell", t, "Tap your unit to cast the spell", false).gameObject,
			Step(t, tut, "5free", "Now destroy the enemy base", "TutNext5"),
		};
		tut._CardTutorial = new CardTutorial[3];
		tut._ButtonTutorial = new GameObject[3];
		tut.CardButton = new RectTransform[3];
		string[] after = { "BuyFirst", "BuySecond", "BuyThird" };
		for (int i = 0; i < 3; i++)
		{
			Button b = Button("TutBuy" + (i + 1), t, null, null, null, false);
			CardTutorial card = tut._CardTutorial[i] = b.gameObject.AddComponent<CardTutorial>();
			if (i < 2) b.onClick.AddPersistentListener(card, "BuyUnit");
			b.onClick.AddPersistentListener(tut, after[i]);
			tut._ButtonTutorial[i] = b.gameObject;
			tut.CardButton[i] = (RectTransform)b.transform;
		}
		tut.bg = new[] { bg.transform.GetChild(0), bg.transform.GetChild(1), bg.transform.GetChild(2), bg.transform.GetChild(3) };
		return tut;
	}

	/// <summary>A tutorial page whose button hands the page itself to TutorialCombat.Next.</summary>
	static GameObject Step(GameObject parent, TutorialCombat tut, string name, string text, string button)
	{
		GameObject page = UI(name, parent, 0, 0, false);
		Label("Text", page, text);
		Button(button, page, tut, "Next", page);
		return page;
	}

	/// <summary>"TestHero": the one HeroSkill every hero's SpecicalSkill finds by name; it stops time, pans to the hero
	/// and darkens the background while the skill plays. Player heroes get their button from its prefab.</summary>
	static void HeroSkills(PauseGameBT pause, GameObject bg)
	{
		Add<HeroSkill>(Obj("TestHero"), h =>
		{
			h._Pause = pause;
			h.skillColor = Color.gray;
			h._BG = bg.GetComponent<Ground>();
			h.bg = new[] { bg.transform.GetChild(1), bg.transform.GetChild(2), bg.transform.GetChild(3), bg.transform.GetChild(4) };
			h._CashSkillButton = Assets.HeroSkillButton;
		});
	}
}
