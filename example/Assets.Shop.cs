// The shop's and level map's Resources assets and prefabs: the shop cards ("UnitShop/<name>" and the
// spell cards), level intros ("Intro/<level>"), the loading screen and the gold and gem panels.
using System.Linq;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

public static partial class Assets
{
	/// <summary>The card tables the shops read (PlayerData._ShopUnitCard / _ShopSkillCard), in data order.</summary>
	public static GameObject[] ShopUnitCards, ShopSkillCards;
	public static GameObject LoadingScreen, CashPanel, CashDiamonPanel;
	/// <summary>Heroes sold for gems rather than gold.</summary>
	static readonly string[] gemCards = { "BossFiresword" };

	static partial void RegisterShopAssets()
	{
		// Card labels are Texts (Card.ShowCardLevel writes them).
		GameObject info = (GameObject)Engine.FindAsset("Other/CardInfo");
		if (info != null && info.GetComponent<Text>() == null) info.AddComponent<Text>();

		var xml = new XmlDocument();
		xml.LoadXml(Data("GameAssetUnit.xml").text);
		ShopUnitCards = xml.GetElementsByTagName("Card").Cast<XmlElement>().Select(c => c.GetAttribute("name"))
			.Select(n => Engine.BuildAsset("UnitShop/" + n, () => ShopCardPrefab(n, false))).ToArray();
		xml.LoadXml(Data("GameAssetSkill.xml").text);
		ShopSkillCards = xml.GetElementsByTagName("Card").Cast<XmlElement>().Select(c => c.GetAttribute("name"))
			.Select(n => Engine.BuildAsset(null, () => ShopCardPrefab(n, true))).ToArray();

		// Level 1 opens with a two-picture intro.
		Engine.BuildAsset("Intro/1", () =>
		{
			GameObject i = UI("Intro1", null);
			Add<Image>(i);
			Add<IntroItem>(i, t => t.introImage = new[] { Blank("intro1a"), Blank("intro1b") });
			return i;
		});

		LoadingScreen = Engine.BuildAsset(null, () =>
		{
			GameObject l = Obj("LoadingScreen");
			LoadingScreen screen = Add<LoadingScreen>(l, s =>
			{
				s.BgId = new[] { 1, 2, 1, 2, 1, 2, 1, 2, 1, 2 };
				s.imageLoading = new[] { Texture("loading1"), Texture("loading2") };
				s.depth = -5;
			});
			screen.enabled = false;
			Add<LoadingScreenTip>(l, t => { t.Tip = new[] { Texture("tip1"), Texture("tip2") }; t.scaleX = 200; t.scaleY = 40; t.ratioX = 0.5f; t.ratioY = 0.9f; t.depth = -6; t._LoadingScreen = screen; });
			return l;
		});

		CashDiamonPanel = Engine.BuildAsset(null, () =>
		{
			GameObject p = UI("CashDiamon", null);
			CashDiamon c = Add<CashDiamon>(p, d => d._Sound = Sound("cash"));
			Label("Title", p, "Buy gems");
			foreach (string pack in new[] { "packgem199", "packgem499", "packgem1499", "packgem5999" }) Button(pack, p, c, "Trade", pack);
			Button("Back", p, c, "Back");
			return p;
		});
		CashPanel = Engine.BuildAsset(null, () =>
		{
			GameObject p = UI("Cash", null);
			CashGold c = Add<CashGold>(p, g => { g._Sound = Sound("cash"); g._CashDiamonPanel = CashDiamonPanel; g._Rates = 100; g._Untrade = Color.gray; });
			Label("Title", p, "Change gems into gold: 1 gem = 100 gold");
			c._CardTrade = new[] { 10, 50, 100 }.Select(n => Button("Trade" + n, p, c, "Cash", n).image).ToArray();
			Button("Back", p, c, "Back");
			return p;
		});
	}

	/// <summary>A shop card: its picture, the button prefab Card instantiates, and for units the preview unit.</summary>
	static GameObject ShopCardPrefab(string name, bool spell)
	{
		GameObject button = Engine.BuildAsset(null, () =>
		{
			// Named per card so a player (and the host's tap) can tell the cards apart.
			GameObject e = UI(name + "Event", null);
			Add<Image>(e);
			Add<Button>(e, b => b.targetGraphic = e.GetComponent<Image>());
			Add<Image>(UI("Select", e), i => i.enabled = false);
			Label("Boss", e, "Boss", false);
			return e;
		});
		GameObject preview = spell ? null : Engine.BuildAsset(null, () =>
		{
			GameObject u = Obj(name + "Preview");
			Add<BoxCollider2D>(u);
			Add<AIMove>(u);
			Add<InforUnitBar>(u);
			GameObject body = Obj("Animations", u);
			Add<SpriteRenderer>(body, s => s.sprite = Blank(name));
			Add<Animator>(body);
			Add<SpriteMelee>(body, m => m.attack = Clip(name + "Attack", 1f));
			return u;
		});
		GameObject card = Obj(name);
		Add<ShopCard>(card, c =>
		{
			c.cardName = name;
			c._CardNameInGame = name.Replace('_', ' ').ToUpper();
			c.originImage = Texture(name + "Card", 64, 64);
			c.disableTex = Blank("lockedCard");
			c._CardEvent = button;
			c._Display = preview;
			c._GoldBuy = gemCards.Contains(name);
			c._Description = new[] { name, spell ? "A spell card" : "A unit card", "", "", "" };
		});
		Add<DisableShopCard>(card);
		return card;
	}
}
