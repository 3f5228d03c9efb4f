// Scene "mainMenu", built in code: the objects the menu scripts look up by name, tag or inspector field,
// with only the inspector values they read and blank placeholder art. The level map, shops and tutorial
// pieces are added by the other parts of this class.
using System.Linq;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

public static partial class MainMenuScene
{
	/// <summary>
	/// Forty-six achievement titles; BuildAchievementPage turns each entry into one AchivementData
	/// in this order, so an entry's index also sets its prize and whether it pays in gems.
	/// </summary>
	public static readonly string[] AchievementNames = {
		"FIRST BLOOD", "FIRST SPELL", "100 KILL", "1000 KILL", "10000 KILL", "100000 KILL",
		"USE SPELL 10 TIMES", "USE SPELL 100 TIMES", "USE SPELL 1000 TIMES",
		"EARN 3 STAR", "EARN 9 STAR", "EARN 15 STAR", "EARN 30 STAR", "EARN 45 STAR", "EARN 60 STAR", "WIN VERY HARD",
		"EARN 5 UNITS", "EARN 15 UNITS", "EARN 30 UNITS", "EARN 3 SPELL", "EARN 9 SPELL", "EARN 15 SPELL",
		"EARN 3 HERO", "EARN 9 HERO", "EARN 15 HERO",
		"UPGRA UNIT LV5", "UPGRA UNIT LV10", "UPGRA UNIT LV15", "UPGRA UNIT LV20", "UPGRA UNIT LV25",
		"UPGRA SPELL LV5", "UPGRA SPELL LV10", "UPGRA SPELL LV15", "UPGRA SPELL LV20", "UPGRA SPELL LV25",
		"UPGRA HERO LV5", "UPGRA HERO LV10", "UPGRA HERO LV15", "UPGRA HERO LV20", "UPGRA HERO LV25",
		"USE 100000 GOLD", "USE 500000 GOLD",
		"100 KILLS IN ARENA BATTLE", "250 KILLS IN ARENA BATTLE", "1000 KILLS IN ARENA BATTLE", "2500 KILLS IN ARENA BATTLE" };

	// The objects the other parts of the scene hang their pieces on.
	static PlayerData data;
	/// <summary>
	/// Shared roots set by Build and read by the other builders (the title camera copies camera's
	/// position, shop and intro panels hang under menuControl), so Build must assign them before
	/// any builder runs.
	/// </summary>
	static GameObject camera, canvas, menuControl;
	static ApLoadLevel apLoadLevel;
	static SoundControl sound;

	/// <summary>
	/// Builds the whole scene in order: the player data object, the music camera, the canvas with
	/// its menu panels, the splash, ApLoadLevel, then each part's pieces; calling it again replaces
	/// every static root with new objects.
	/// </summary>
	public static void Build()
	{
		GameObject player = Obj("PlayerCustom");
		// The "Data" tag is how menu scripts find the player data object.
		player.tag = "Data";
		// data must be set here, before ReadCardLists and the builders that write its fields
		// (achievement page, shop cards, cross-promotion).
		data = Add<PlayerData>(player);
		data._SaveGame = Add<SaveGame>(player);
		data._UltimateMobileScripts = Add<UltimateMobileScripts>(player);
		data._PlacementExample = Add<PlacementExample>(player);
		data.GameAssetUnit = Data("GameAssetUnit.xml");
		data.GameAssetSkill = Data("GameAssetSkill.xml");
		data._BlackWhite = new Material((Shader)null) { name = "BlackWhite" };
		data._Achievement = Assets.AchievementPopup();
		// What each step of difficulty adds to an enemy's stats, in percent.
		data._BuffDamagePercent = data._BuffHealthPercent = data._BuffArmorPercent = data._BuffDefentPercent = data._BuffMagicPercent = 20;
		// Runs only after both tables are assigned above, because it parses their text.
		ReadCardLists(data);

		camera = Obj("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		Add<Camera>(camera);
		Source(camera);
		// sound is the SoundControl that Tic returns for the level map and shops, so it must exist
		// before BuildLevelMap and BuildShops.
		sound = Sounds(camera, "menuMusic");

		// Each panel that the scripts find "Canvas" in has a Canvas of its own (the gold bar's pop-up holder).
		canvas = UI("MenuCanvas", null);
		Add<Canvas>(canvas);
		menuControl = UI("MenuControl", canvas);
		// These panel names are the strings in menuNames and in the LoadMenu targets; renaming one
		// panel breaks those lookups. Only mainMenu starts active.
		GameObject title = UI("mainMenu", menuControl);
		GameObject levelMap = UI("ChooseLevel", menuControl, 0, 0, false);
		GameObject credit = UI("Credit", menuControl, 0, 0, false);

		// The splash plays on the first menu load of a mobile session.
		GameObject flash = Obj("FlashScreen", null, false);
		// The splash object starts inactive; its two clips last 1.5 and 2 seconds, paired with the
		// two logos by index.
		FlashScreen splash = Add<FlashScreen>(flash, f =>
		{
			f._SoundControl = sound;
			f._Clips = new[] { Clip("logoPublisher", 1.5f), Clip("logoStudio", 2f) };
			f._Logo = new[] { Picture("LogoPublisher", flash, false).gameObject, Picture("LogoStudio", flash, false).gameObject };
		});

		// Created before BuildProfiles, which hands apLoadLevel to StartTutorial.
		apLoadLevel = Add<ApLoadLevel>(menuControl, a =>
		{
			a.menuNames = new[] { "mainMenu", "ChooseLevel", "ShopingUnit", "ShopingSkill", "Achievement", "Intro", "Credit" };
			a._FlashScreen = splash;
			a._UltimateMobileScripts = data._UltimateMobileScripts;
			a._SoundControl = sound;
			a._RateBt = Button("RateButton", title, null, null).gameObject;
		});

		// Order matters: BuildTitleButtons finds AskTutorial made by BuildProfiles, BuildLevelMap
		// reads data._AchivementPage set by BuildAchievementPage, and BuildShops finds
		// StartTutorial by its path under mainMenu.
		BuildProfiles(title);
		BuildTitleButtons(title, credit);
		BuildAchievementPage();
		BuildLevelMap(levelMap);
		BuildShops();
		BuildExtras();
	}

	/// <summary>AllUnits (with their traits) and _AllSkill name the same cards as the data tables.</summary>
	static void ReadCardLists(PlayerData d)
	{
		var xml = new XmlDocument();
		// Reads every Card element's name; traits is a comma-separated list of bool field names on
		// Unit, each set to true by reflection. Empty entries are dropped, so "a,,b" sets a and b,
		// and a card without a traits attribute (GetAttribute gives "") sets none. A trait naming
		// no field makes GetField return null and SetValue throw.
		xml.LoadXml(d.GameAssetUnit.text);
		foreach (XmlElement card in xml.GetElementsByTagName("Card"))
		{
			var unit = new Unit { UnitName = card.GetAttribute("name") };
			foreach (string trait in card.GetAttribute("traits").Split(',').Where(t => t != ""))
				typeof(Unit).GetField(trait).SetValue(unit, true);
			d.AllUnits.Add(unit);
		}
		// LoadXml replaces the unit table in the same document with the skill table; only names
		// are kept.
		xml.LoadXml(d.GameAssetSkill.text);
		foreach (XmlElement card in xml.GetElementsByTagName("Card")) d._AllSkill.Add(card.GetAttribute("name"));
	}

	static void BuildProfiles(GameObject title)
	{
		GameObject slots = UI("SlotControl", title);
		GameObject bg = UI("BGSlot", slots);
		GameObject maker = UI("ProfileMaker", title);
		// One profile creator shared by all three slots' Create and Delete components.
		crPro creator = Add<crPro>(maker, c =>
		{
			// A new player owns the tutorial's cards and has the shop tutorial's cards unlocked.
			c._StartUnitCard = new[] { "skeleton_warrior", "skeleton_archer" };
			c._StartSkillCard = new[] { "Arrow" };
			c._StartUnitUnlocked = new[] { "skeleton_warrior", "skeleton_archer", "BossLifeStealer" };
			c._StartSkillUnlocked = new[] { "Arrow", "chamMau" };
		});
		Add<cancel>(maker);
		GameObject ask = UI("AskTutorial", title, 0, 0, false);
		creator._StartTutorial = Add<StartTutorial>(UI("StartTutorial", ask), t => t._ApLoadLevel = apLoadLevel);
		Button("PlayTutorial", ask, creator._StartTutorial, "StartTutorialNow");
		Button("SkipTutorial", ask, creator._StartTutorial, "StartGame");

		// One delete-confirmation panel, built once and handed to every slot's DeleteProfile.
		GameObject deletePanel = Engine.BuildAsset(null, () =>
		{
			GameObject p = UI("DeleteProfileNow", null);
			DeleteProfileNow now = Add<DeleteProfileNow>(p);
			Label("Question", p, "Delete this profile?");
			Button("Yes", p, now, "ChoseBT");
			Button("No", p, now, "Cancel");
			return p;
		});

		var slotList = new SlotProfile[3];
		for (int i = 0; i < 3; i++)
		{
			// Slots stack downward from y 200: slot 1 at 200, slot 2 at 50, slot 3 at -100.
			GameObject s = UI("Slot" + (i + 1), slots, 0, 200 - 150 * i);
			SlotProfile slot = slotList[i] = Add<SlotProfile>(s);
			slot._button = Button("Choose", s, slot, "ChoseBT");
			slot._Name = Label("Name", s);
			slot._Gold = Label("Gold", s);
			slot._Star = Label("Star", s);
			GameObject input = UI("NameInput", s, 0, 0, false);
			Add<InputField>(input).textComponent = Label("Text", input);
			slot._InputField = input;
			// Create and Cancel start hidden and pass their own slot to ChoseBT.
			slot._ButtonCr = Button("Create", s, creator, "ChoseBT", slot, false).gameObject;
			slot._ButtonCanel = Button("Cancel", s, maker.GetComponent<cancel>(), "ChoseBT", slot, false).gameObject;
			DeleteProfile del = Add<DeleteProfile>(s, d => { d._CrPro = creator; d._InputField = input; d.delPro = deletePanel; d._Canvas = (RectTransform)canvas.transform; });
			Button("Delete", s, del, "ChoseBT");
		}
		Add<BGSlotSave>(bg, b =>
		{
			b._Slot = slotList.Select(s => s.transform).ToArray();
			b._TartgetPos = new Vector2(0, -300);
			b._Speed = 3000;
			b._Rect = (RectTransform)bg.transform;
		});
		GameObject logo = UI("Logo", title);
		// The title's own camera, the main camera while the title is shown: leaving the title disables its
		// CreateSlotPro, and coming back lists the slots anew.
		GameObject eye = Obj("TitleCamera", title);
		// Depth -1 keeps it below the music camera; it sits at the same position, (0, 0, -10).
		eye.tag = "MainCamera";
		eye.transform.position = camera.transform.position;
		Add<Camera>(eye, c => c.depth = -1);
		Add<CreateSlotPro>(eye, c =>
		{
			c._BlockPanel = UI("BlockPanel", title, 0, 0, false);
			c._Canvas = (RectTransform)canvas.transform;
			c._Slot = slotList;
			c.slotControl = slots.transform;
			c._Logo = (RectTransform)logo.transform;
			c._LogoImage = (RectTransform)Picture("LogoImage", logo).transform;
			// Both arrays find each slot's child named "Delete", the button made above; renaming
			// that button breaks these lookups.
			c._ButtonDel = slotList.Select(s => s.transform.Find("Delete").GetComponent<Image>()).ToArray();
			c._ButtonDelButton = slotList.Select(s => s.transform.Find("Delete").GetComponent<Button>()).ToArray();
		});
		// Filled in after the loop because CreateSlotPro only exists once the title camera is
		// built.
		foreach (SlotProfile slot in slotList) slot.GetComponent<DeleteProfile>().cr = eye.GetComponent<CreateSlotPro>();

		GameObject keyboard = UI("Keyboard", title, 0, 0, false);
		// The keyboard writes only into slot 1's name field; each of the three keys passes its
		// face label to input.
		VirtualKeyboard keys = Add<VirtualKeyboard>(keyboard, k => k._Input = slotList[0]._InputField.GetComponent<InputField>().textComponent);
		foreach (string letter in new[] { "A", "B", "C" }) Button("Key" + letter, keyboard, keys, "input", Label("Label", UI("Key" + letter + "Face", keyboard), letter));
		Button("KeyDel", keyboard, keys, "Del");
	}

	static void BuildTitleButtons(GameObject title, GameObject credit)
	{
		GameObject exitPanel = UI("ExitPanel", title, 0, 0, false);
		// The back key opens the exit panel on the title alone.
		ExitGame exit = Add<ExitGame>(UI("ExitControl", title), e => { e._ExitPanel = exitPanel; e._AskTut = title.transform.Find("AskTutorial").gameObject; });
		Button("ExitYes", exitPanel, exit, "Exit");
		// ExitNo passes the panel to hide; the more-games panel reuses the same TurnOffPanel
		// below.
		Button("ExitNo", exitPanel, exit, "TurnOffPanel", exitPanel);

		Add<Quitbt>(UI("Quit", title), q => { q.scaleX = 40; q.scaleY = 30; q.ratioX = 0.98f; q.ratioY = 0.02f; q.originImage = Texture("quit"); q.tic = sound; });

		ShowCredit showCredit = Add<ShowCredit>(UI("CreditControl", title), c => { c.scenesName = "Credit"; c.resetInventory = false; c.tic = sound; });
		Button("Credits", title, showCredit, "Load");
		Add<cre>(UI("CreditRoll", credit), c => { c.scaleX = 300; c.scaleY = 600; c.ratioX = 0.5f; c.ratioY = 0; c.originImage = Texture("credits"); });
		LoadMenu creditBack = Add<LoadMenu>(UI("CreditBack", credit), l => { l._CurentMenu = "Credit"; l._TargetMenu = "mainMenu"; l._MenuControl = sound; });
		Button("CreditBackButton", credit, creditBack, "Load");
		Add<AndroidBack>(credit, a => a._LoadMenu = creditBack);

		GameObject morePanel = UI("MoreGamePanel", title, 0, 0, false);
		Button("MoreGameClose", morePanel, exit, "TurnOffPanel", morePanel);
		Image banner = Picture("PromotionBanner", morePanel);
		MoreGame more = Add<MoreGame>(UI("MoreGameControl", title), m => m._MoreGamePanel = morePanel);
		Button("MoreGames", title, more, "More");
		data._CrossPromotionAPI = Add<CrossPromotionAPI>(Obj("CrossPromotion"), c =>
		{
			c._Image = banner;
			// Both addresses point at a local promotion.xml under the application's base
			// directory.
			c.url = "file://" + System.IO.Path.Combine(System.AppContext.BaseDirectory, "data", "promotion.xml");
			c.url2 = c.url;
		});
	}

	static void BuildAchievementPage()
	{
		// The page starts hidden; ApLoadLevel lists it as "Achievement".
		GameObject panel = UI("Achievement", menuControl, 0, 0, false);
		GameObject pages = UI("AchievementPages", panel);
		Achievement achievement = Add<Achievement>(UI("AchievementControl", panel), a =>
		{
			a._Sound = Sound("achievement");
			a._PlayBT = UI("PlayButton", panel);
			a._ChangePage = UI("ChangePage", panel, 0, 0, false);
		});
		// 46 entries at seven rows per page fill seven pages, the last holding four.
		index pageIndex = Add<index>(UI("PageIndex", panel), i => { i._Text = Label("PageText", panel); i._Max = 7; });
		const int rows = 7;
		data._AchivementPage = Add<AchivementPage>(pages, p =>
		{
			p._Gold = Blank("gold"); p._Diamon = Blank("gem");
			p._WailtSprite = Blank("waiting"); p._NomalSprite = Blank("normal");
			p._UnlockColor = Color.white; p._UnlockDiamonColor = Color.cyan; p._UnlockedColor = Color.gray;
			p._Achievement = achievement;
			p._Index = pageIndex;
			// Prizes cycle by index: 100 × (1 + i % 5) gold, so index 6 gives 100 × 2 = 200, and
			// every index where i % 7 is 6 (6, 13, 20…) is flagged as a gem prize.
			p._AchivementData = AchievementNames.Select((n, i) => new AchivementData { _Name = n, _Gold = 100 * (1 + i % 5), _Diamon = i % 7 == 6 }).ToArray();
			// Seven rows, each with its icon, background, hidden claim effect, title, prize label
			// and claim button, matched by row index across the arrays.
			var row = Enumerable.Range(1, rows).Select(i => UI("Row" + i, pages)).ToArray();
			p._AchivementIcon = row.Select(r => Picture("Icon", r)).ToArray();
			p._AchivementBG = row.Select(r => Picture("Background", r)).ToArray();
			p._AchivementEffect = row.Select(r => UI("ClaimEffect", r, 0, 0, false)).ToArray();
			p._Achivement = row.Select(r => Label("Title", r)).ToArray();
			p._AchivementGold = row.Select(r => Label("Prize", r)).ToArray();
			// Claim buttons get no listener here.
			p._AchivementButton = row.Select(r => Button("Claim", r, null, null)).ToArray();
		});
		// The page buttons pass +1 and -1 as the step to ChangePage.
		Button("NextPage", panel, data._AchivementPage, "ChangePage", 1);
		Button("PreviousPage", panel, data._AchivementPage, "ChangePage", -1);
		// The reward picture sits directly under the canvas and starts disabled.
		Picture("Reward", canvas).enabled = false;
	}

	/// <summary>
	/// Bodies live in the other parts; a partial method left without a body turns its call in Build
	/// into nothing.
	/// </summary>
	static partial void BuildLevelMap(GameObject levelMap);
	static partial void BuildShops();
	static partial void BuildExtras();
}
