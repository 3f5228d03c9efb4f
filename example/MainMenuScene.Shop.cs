// Scene "mainMenu": the level map (levels with their stars, difficulty cards, survival and arena, the play
// button), the two shops with their cameras (Shop, CardUpgraInfo, StartLevel, the unit preview), the
// shop tutorial pieces, the level intro panel and the gold and gem panels.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

public static partial class MainMenuScene
{
	const int CampaignLevels = 3;
	/// <summary>The level map's enablelv (other parts hang their pieces on it).</summary>
	static enablelv levelBoard;
	static SoundControl Tic { get { return sound; } }

	static partial void BuildLevelMap(GameObject levelMap)
	{
		// The inspector's level to play: the very-hard card reads that level's stars as soon as the map opens.
		data.levelToPlay = 1;
		GameObject lv = UI("lv", levelMap);
		CamControl drag = Add<CamControl>(lv);
		enablelv map = levelBoard = Add<enablelv>(lv);
		map._MenuControl = Tic;
		map._MoveBG = drag;
		map._AchivementPage = data._AchivementPage;
		map._Tag = Picture("Tag", lv);
		map._TagSprite = new[] { Blank("tagCampaign"), Blank("tagSpecial"), Blank("tagRanking"), Blank("tagSocial") };
		map._ForwardBG = Picture("ForwardBG", lv);
		map.AfterBG = Picture("AfterBG", lv);
		map._LevelBackground = new[] { Blank("bgForest"), Blank("bgDesert"), Blank("bgSnow") };
		map.starTex = Enumerable.Range(0, 4).Select(i => Blank("star" + i)).ToArray();
		map._AchivementNotice = Picture("AchievementNotice", lv);
		map._FreeGoldNotice = Picture("FreeGoldNotice", lv);
		map._Star = Add<Star>(UI("StarTotal", lv), s => s._Text = Label("StarCount", lv));

		// The tabs: campaign, special levels, ranking and the social page (which pays the free gold once).
		string[] tabs = { "Campaign", "Special", "Ranking", "Social" };
		map._TagCotnrol = tabs.Select((t, i) => (RectTransform)UI(t, lv, 0, 0, i == 0).transform).ToArray();
		for (int i = 0; i < tabs.Length; i++) Button(tabs[i] + "Tab", lv, map, "ChangeTag", i);
		map._LikePanel = UI("LikePanel", map._TagCotnrol[3].gameObject, 0, 0, false);
		map._MoreGameBT = UI("MoreGameBT", map._TagCotnrol[3].gameObject, 0, 0, false);

		// The difficulty cards, parked off screen until a level is chosen.
		GameObject cards = UI("LevelCards", lv, 200, 1000);
		map._LevelCardSetting = (RectTransform)cards.transform;
		string[] difficulty = { "Normal", "Hard", "VeryHard" };
		LevelDifficulBT[] levelCards = difficulty.Select((n, i) =>
		{
			Button b = Button(n, cards, null, null);
			LevelDifficulBT d = Add<LevelDifficulBT>(b.gameObject, c => { c.difficulIndex = i + 1; c._Enablelv = map; c._Image = b.image; c._Button = b; c._ChoosedSprite = Blank("difficultyOn"); c._NotChooseSprite = Blank("difficultyOff"); });
			b.onClick.AddPersistentListener(d, "ChoseBT");
			return d;
		}).ToArray();
		foreach (LevelDifficulBT d in levelCards) d._AllBT = levelCards;

		// The play button: special levels swap the decks out (CheckMode), then the unit shop opens.
		Button play = Button("PlayButton", lv, null, null, null, false);
		map._PlayBT = play.gameObject;
		map._Play = Add<LoadBT>(play.gameObject, l => l._MenuControl = Tic);
		play.onClick.AddPersistentListener(map._Play, "CheckMode");

		GameObject campaign = map._TagCotnrol[0].gameObject;
		GameObject board = UI("Board", campaign);
		GameObject slide = UI("Slide", board);
		map.lv = Enumerable.Range(1, CampaignLevels).Select(n => Level(map, board, "Level" + n, n, 1 + (n - 1) % 3, n == 1)).ToArray();
		Picture("Point", map.lv[0].gameObject, false);
		Add<TutChooseLevel>(campaign, t => t._LV = map.lv[0].transform);

		GameObject special = map._TagCotnrol[1].gameObject;
		GameObject specialBoard = UI("Board", special);
		GameObject specialSlide = UI("Slide", specialBoard);
		LevelManager survival = Level(map, specialBoard, "Survival", 999, 0, false);
		LevelManager arena = Level(map, specialBoard, "Arena", 997, 0, false);
		survival._Ismode = arena._Ismode = true;
		Add<ScoreSurvival>(survival.gameObject, s => s._Text = Label("Best", survival.gameObject));
		Add<ScoreArena>(arena.gameObject, s => s._Text = Label("Best", arena.gameObject));
		map.specLv = new[] { survival, arena };
		SpecicalLevel notice = Add<SpecicalLevel>(special, s => s._Notice = Label("SpecialNotice", special, "New: survival and arena!", false).gameObject);
		play.onClick.AddPersistentListener(notice, "Play");
		play.onClick.AddPersistentListener(map._Play, "ChoseBT");
		map._MoveControl = new[] { (RectTransform)slide.transform, (RectTransform)specialSlide.transform };

		// Back: from another tab to the campaign tab, from the campaign tab to the title; on Android the back
		// key goes to the title.
		LoadMenuChooseLevel back = Add<LoadMenuChooseLevel>(UI("MapBack", levelMap), l => { l._CurentMenu = "ChooseLevel"; l._TargetMenu = "mainMenu"; l._MenuControl = sound; l._MustSave = true; l._CampainTag = campaign; l._TagControl = map; });
		Button("BackButton", levelMap, back, "LoadMenu");
		Add<AndroidBack>(levelMap, a => a._LoadMenu = back);

		GameObject veryHard = UI("VeryHardNotice", levelMap, 0, 0, false);
		UnlockVeryHardNotice unlock = Add<UnlockVeryHardNotice>(levelMap, u => { u._UnlockVeryHardNotice = veryHard; u._Notice = Label("Stage", veryHard); });
		Button("CloseNotice", veryHard, unlock, "DisablePanel");
		GoldBar(levelMap);
	}

	/// <summary>A level block: its button, the "star" picture, the hero picture and its number.</summary>
	static LevelManager Level(enablelv map, GameObject board, string name, int level, int bgId, bool intro)
	{
		GameObject l = UI(name, board, -400 + 165 * (board.transform.childCount - 1), 0);
		Image block = Add<Image>(l, i => i.sprite = Blank("levelBlock"));
		Add<Button>(l, b => b.targetGraphic = block);
		Label("Name", l, level > 900 ? name.ToUpper() : "LEVEL " + level);
		Picture("star", l);
		Image hero = Picture("Hero", l);
		Add<ShowPopup>(l, p => { p.level = level; p.bgId = bgId; p._PressSprite = Blank("levelPressed"); p._OldSprite = Blank("levelBlock"); p._Canvas = (RectTransform)canvas.transform; p._Parent = (RectTransform)board.transform; p._bg = map; p._Hero1 = hero; });
		return Add<LevelManager>(l, m => { m.haveIntro = intro; m._Enablelv = map; });
	}

	/// <summary>Gold and gems on show, with the buttons that open the gold (gems into gold) and gem panels.</summary>
	static Gold GoldBar(GameObject panel)
	{
		GameObject bar = UI("GoldBar", panel);
		Gold gold = Add<Gold>(bar, g =>
		{
			g._Canvas = (RectTransform)UI("Canvas", panel).transform;
			g._CashPanel = Assets.CashPanel;
			g._CashDiamonPanel = Assets.CashDiamonPanel;
			g._Gold = Label("GoldText", bar);
			g._GoldBuy = Label("GemText", bar);
		});
		Button("AddGold", bar, gold, "ShowCashPanel");
		Button("AddGem", bar, gold, "ShowCashDiamonPanel");
		return gold;
	}

	static partial void BuildShops()
	{
		Shop units = Shop("ShopingUnit", false);
		Shop spells = Shop("ShopingSkill", true);
		data._ShopUnitCard = Assets.ShopUnitCards;
		data._ShopSkillCard = Assets.ShopSkillCards;
		data._ShopUnit = units;
		data._ShopSkill = spells;
		StartLevel start = spells.GetComponent<StartLevel>();

		// The level intro: pictures from "Intro/<level>", then the level starts.
		GameObject intro = UI("Intro", menuControl, 0, 0, false);
		NextIntro next = Add<NextIntro>(intro, n => { n._StartLevel = start; n._Canvas = (RectTransform)intro.transform; });
		next._Next = Button("NextButton", intro, next, "ChoseBT");

		// The tutorial battle: level 998 with its own decks.
		StartTutorial tutorial = canvas.transform.Find("MenuControl/mainMenu/AskTutorial/StartTutorial").GetComponent<StartTutorial>();
		tutorial._TutUnit = new[] { new CardUse("skeleton_warrior", Blank("skeleton_warrior")), new CardUse("skeleton_archer", Blank("skeleton_archer")) };
		tutorial._TutSkill = new[] { new CardUse("Arrow", Blank("Arrow")) };
		tutorial._StartLevel = start;
	}

	/// <summary>One shop panel. Its camera carries Shop, CardUpgraInfo and the unit preview (and, in the spell
	/// shop, StartLevel): while the panel is open it is the main camera (depth below the menu camera's).</summary>
	static Shop Shop(string name, bool skill)
	{
		GameObject panel = UI(name, menuControl, 0, 0, false);
		// First child: the spell preview (ShopCard reads booth.parent.GetChild(0)).
		Image spellShow = Picture("SpellPreview", panel);
		spellShow.enabled = false;
		Add<Animator>(spellShow.gameObject);

		GameObject eye = Obj("ShopCamera", panel);
		eye.tag = "MainCamera";
		Add<Camera>(eye, c => c.depth = -1);
		Add<SpriteFontGUITexture>(eye);
		Shop shop = Add<Shop>(eye);
		CardUpgraInfo info = Add<CardUpgraInfo>(eye, c => c.IsCard = false);

		GameObject booth = UI("Booth", panel);
		Add<ScrollVertical>(booth);
		shop.booth = booth.transform;
		shop.isSkillShop = skill;
		shop.row = 4;
		// A serialized list: the editor saves it empty.
		shop.cardNames = new System.Collections.Generic.List<string>();
		shop._ShowCardName = Label("CardName", panel);
		shop._NotBuyMaterial = new Material((Shader)null) { name = "NotBought" };
		shop._CardSelectedSprite = Blank("cardInDeck");
		shop.dacTinh = Enumerable.Range(1, 4).Select(i => Picture("Trait" + i, panel)).ToArray();
		shop.dacTinhSprite = Enumerable.Range(0, 13).Select(i => Blank("trait" + i)).ToArray();

		// The stats of the chosen card, now and after an upgrade.
		GameObject stats = UI("Stats", panel);
		string[] bars = skill ? new[] { "COOLDOWN", "POWER", "COST", "RANGE", "DURATION" }
			: new[] { "COOLDOWN", "POWER", "COST", "RANGE", "SPEED", "HP", "DEFENSE", "ARMOR", "MAGIC RES", "IDLE" };
		StatusBar[] bar = bars.Select(b =>
		{
			GameObject o = UI(b.Replace(" ", ""), stats);
			return Add<StatusBar>(o, s =>
			{
				s._Properties = b;
				s._Text = Label("Label", o); s._TextValue = Label("Value", o); s._TextUpgra = Label("Upgrade", o);
				s._rect = (RectTransform)s._Text.transform; s._rectValue = (RectTransform)s._TextValue.transform; s._rectUpgra = (RectTransform)s._TextUpgra.transform;
			});
		}).ToArray();
		info.coolDownBar = bar[0]; info.powerBar = bar[1]; info.costBar = bar[2]; info.rangeBar = bar[3]; info.durationSpeedBar = bar[4];
		if (!skill) { info.maxHPBar = bar[5]; info.defenseBar = bar[6]; info.armorBar = bar[7]; info.magicResBar = bar[8]; info.speedAtk = bar[9]; }

		Gold gold = GoldBar(panel);
		// The shop's tutorial moves buyBG's pointer under the Canvas and BuyButton takes it back from its grandparent.
		GameObject buyBG = UI("buyBG", gold._Canvas.gameObject);
		Picture("Point", buyBG, false);
		Button buy = Button("BuyButton", buyBG, null, null);
		info._BuyButton = Add<BuyButton>(buy.gameObject, b =>
		{
			b._SoundControl = Tic; b._Sound = Sound("buy"); b._Gold = gold;
			b._NormalIcon = Blank("goldIcon"); b._GoldIcon = Blank("gemIcon"); b._Image = Picture("Icon", buy.gameObject);
			b._Effect = UI("BuyEffect", buyBG, 0, 0, false); b._Button = buy;
		});
		buy.onClick.AddPersistentListener(info._BuyButton, "BuyNow");
		shop._BuyButton = buy;
		shop._BuyDisplay = Label("BuyPrice", buyBG);

		GameObject upgradeBG = UI("upgradeBG", panel);
		Picture("Point", upgradeBG, false);
		Button upgrade = Button("UpgradeButton", upgradeBG, null, null);
		info._UpgradeButton = Add<UpgradeButton>(upgrade.gameObject, u =>
		{
			u._SoundControl = Tic; u._Sound = Sound("upgrade"); u._Button = upgrade; u._Effect = UI("UpgradeEffect", upgradeBG, 0, 0, false);
			u._DisableSprite = Blank("upgradeOff"); u._NomalSprite = Blank("upgradeGold"); u._DiamonSprite = Blank("upgradeGem");
		});
		upgrade.onClick.AddPersistentListener(info._UpgradeButton, "UpgradeNow");
		shop._UpgraButton = upgrade;
		shop._UpgraDisplay = Label("UpgradePrice", upgradeBG);

		// The card's description, opened by the info button.
		GameObject description = UI("Description", panel, 0, 0, false);
		DetailCardButton detail = Add<DetailCardButton>(UI("InfoButton", panel), d =>
		{
			d._ShowDescription = description;
			d._CardDescription = Enumerable.Range(1, 5).Select(i => Label("Line" + i, description)).ToArray();
			d._Hiden = UI("DetailOpen", panel, 0, 0, false);
			d._Show = UI("DetailClosed", panel);
		});
		Add<Image>(detail.gameObject);
		Add<Button>(detail.gameObject, b => { b.targetGraphic = detail.GetComponent<Image>(); b.onClick.AddPersistentListener(detail, "ShowDetail"); });

		// The deck: ten unit slots or five spell slots along a strip that drags sideways.
		GameObject inventory = UI(skill ? "InventoryBG2 (1)" : "InventoryBG2", panel);
		Picture("Point", inventory, false);
		GameObject strip = UI("Strip", inventory);
		shop._Inventory = Enumerable.Range(1, skill ? 5 : 10).Select(i =>
		{
			Button b = Button("Slot" + i, strip, null, null);
			ShopSlot s = Add<ShopSlot>(b.gameObject, x => { x._shop = shop; x._Center = skill; x._NullSprite = Blank("emptySlot"); x._Image = b.image; x._Inven = (RectTransform)strip.transform; });
			b.onClick.AddPersistentListener(s, "RemoveSlot");
			return s;
		}).ToArray();
		Add<InventorymoveControl>(inventory, m =>
		{
			m._Shop = shop; m._Rect = (RectTransform)strip.transform;
			m._AlignLeft = (RectTransform)UI("AlignLeft", inventory, -600, 0).transform;
			m._AlignRight = (RectTransform)UI("AlignRight", inventory, 600, 0).transform;
			m._RectLimitY = (RectTransform)UI("LimitY", inventory, 0, 60).transform;
		});

		// Page buttons: the unit shop goes on to the spell shop; the spell shop starts the level.
		LoadMenu back = Add<LoadMenu>(UI("Back", panel), l => { l._MenuControl = Tic; l._CurentMenu = name; l._TargetMenu = skill ? "ShopingUnit" : "ChooseLevel"; });
		Button("BackButton", panel, back, "Load");
		Add<AndroidBack>(panel, a => a._LoadMenu = back);
		if (!skill)
		{
			GameObject page = UI("ChangePageButton", inventory);
			LoadMenu toSpells = Add<LoadMenu>(page, l => { l._MenuControl = Tic; l._CurentMenu = name; l._TargetMenu = "ShopingSkill"; });
			Add<Image>(page);
			Add<Button>(page, b => { b.targetGraphic = page.GetComponent<Image>(); b.onClick.AddPersistentListener(toSpells, "Load"); });
			shop._LoadMenu = new[] { back, toSpells };
			UnitTutorial(panel);
		}
		else
		{
			StartLevel start = Add<StartLevel>(eye, s => s._LoadingScreen = Assets.LoadingScreen);
			Button go = Button("StartButton", panel, start, "LoadGame");
			shop._StartGameBT = go.image;
			shop._LoadMenu = new[] { back };
			SpellTutorial(panel, inventory);
		}
		return shop;
	}

	/// <summary>The unit shop's guided steps: seven panels then the pointer, and the hints ShopCard switches.</summary>
	static void UnitTutorial(GameObject panel)
	{
		GameObject tut = UI("Tutorial", panel);
		// Choose the hero, buy it, choose the warrior, upgrade it, then warrior, archer and hero into the deck.
		TutorialPanel[] step = Enumerable.Range(1, 7).Select(i =>
		{
			GameObject o = UI("Step" + i, tut, 0, 0, i == 1);
			Add<Image>(o, x => x.sprite = Blank("tutorialStep" + i));
			return Add<TutorialPanel>(o, p => p._Data = data);
		}).ToArray();
		for (int i = 0; i < step.Length - 1; i++) step[i]._NextPanel = step[i + 1].gameObject;
		GameObject point = Picture("Point", tut, false).gameObject;
		GameObject hints = UI("TutorialHints", panel);
		Add<ArrayGameobject>(tut, a => a._GameObject = new[] { point, Picture("HintBooth", hints, false).gameObject, Picture("HintUpgrade", hints, false).gameObject, Picture("HintNext", hints, false).gameObject });
		Add<TutorialMenu>(tut, m => { m._Data = data; m._Image = step[0].GetComponent<Image>(); m._Tut = step[0]; });
	}

	static void SpellTutorial(GameObject panel, GameObject inventory)
	{
		GameObject tut = UI("Tutorial2", panel);
		GameObject step = UI("Step1", tut, 0, 0, false);
		Add<Image>(step, x => x.sprite = Blank("tutorialSpell"));
		Add<TutorialPanel>(step, p => p._Data = data);
		Picture("Point", tut, false);
		Add<ArrayGameobject>(tut, a => a._GameObject = new[] { step });
		Add<TutorialShopSkill>(panel, t => { t._Data = data; t._Tut = step; t._Tut1 = inventory.transform.Find("Point").gameObject; });
	}
}
