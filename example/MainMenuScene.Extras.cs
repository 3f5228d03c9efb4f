// Scene "mainMenu": the way into the achievement page, the music and sound buttons, the like buttons on the
// social tab, the cross-promotion request, the ad placement and the analytics event of the play button, and
// the debug tools.
using UnityEngine;
using UnityEngine.UI;
using static Kit;

public static partial class MainMenuScene
{
	/// <summary>The feed beside the program that the cross-promotion and the API test read.</summary>
	public static string PromotionFeed { get { return "file://" + System.IO.Path.Combine(System.AppContext.BaseDirectory, "data", "promotion.xml"); } }

	static partial void BuildExtras()
	{
		GameObject title = menuControl.transform.Find("mainMenu").gameObject;
		GameObject map = menuControl.transform.Find("ChooseLevel").gameObject;
		GameObject page = menuControl.transform.Find("Achievement").gameObject;

		// The level map, where the waiting-achievement notice shows, opens the page; the page goes back.
		LoadMenu open = Add<LoadMenu>(UI("AchievementOpen", map), l => { l._CurentMenu = "ChooseLevel"; l._TargetMenu = "Achievement"; l._MenuControl = sound; });
		Button("AchievementButton", map, open, "Load");
		LoadMenu close = Add<LoadMenu>(UI("AchievementClose", page), l => { l._CurentMenu = "Achievement"; l._TargetMenu = "ChooseLevel"; l._MenuControl = sound; });
		Button("AchievementBack", page, close, "Load");
		Add<AndroidBack>(page, a => a._LoadMenu = close);

		// Music and sound: text buttons on the title, the zooming music button on the level map, and the
		// looping soundtrack with its IMGUI switch.
		Button music = Button("MusicButton", title, null, null);
		MUSICButtonn musicText = Add<MUSICButtonn>(music.gameObject, m => { m._Text = Label("State", music.gameObject); m._Image = music.image; m._soundControl = sound; });
		music.onClick.AddPersistentListener(musicText, "Turn");
		Button effects = Button("SoundButton", title, null, null);
		SOUNDButton soundText = Add<SOUNDButton>(effects.gameObject, s => { s._Text = Label("State", effects.gameObject); s._Image = effects.image; });
		effects.onClick.AddPersistentListener(soundText, "Turn");
		Add<MusicButton>(UI("MusicToggle", map), m =>
		{
			m.scaleX = 30; m.scaleY = 30; m.ratioX = 0.9f; m.ratioY = 0.02f;
			m._EnableTex = Texture("musicOn"); m._DisableTex = Texture("musicOff"); m.tic = sound; m._MusicControl = sound.music;
		});
		GameObject track = Obj("SoundManager");
		Source(track);
		Add<SoundManager>(track, s => s.soundTrack = Sound("soundtrack"));
		Add<SoundControlBT>(UI("SoundSwitch", title), s => { s.scaleX = 30; s.scaleY = 30; s.ratioX = 0.02f; s.ratioY = 0.98f; s.originImage = Texture("soundOn"); s.disTex = Texture("soundOff"); });

		// The social tab of the level map: each like pays its gold once.
		GameObject likes = levelBoard._LikePanel;
		Like<LikeButton>("LikeFacebook", likes, "Like", l => { l._Image = l.GetComponent<Image>(); l._NewSprite = Blank("liked"); l._OldSprite = Blank("likeFacebook"); l._Button = l.gameObject; });
		Like<LikeTwiButton>("LikeTwitter", likes, "LikeTwitter", l => { l._Image = l.GetComponent<Image>(); l._NewSprite = Blank("liked"); l._OldSprite = Blank("likeTwitter"); l._Button = l.gameObject; });
		Like<LikeTumButton>("LikeTumblr", likes, "LikeTum", l => { l._Image = l.GetComponent<Image>(); l._NewSprite = Blank("liked"); l._OldSprite = Blank("likeTumblr"); });

		// The more-games button also asks for the cross-promotion banner; the site lock guards the web player.
		title.transform.Find("MoreGames").GetComponent<Button>().onClick.AddPersistentListener(data._CrossPromotionAPI, "RequestCrossPromotion");
		Add<WebLocationChecker>(Obj("WebLocation"), w => w.locktoSite = "game.example");

		// Ads and analytics: the offer wall button and the start event of the level map's play button.
		Placement offers = Add<Placement>(UI("Placement", title), p => p._PlacementExample = data._PlacementExample);
		Button("Offers", offers.gameObject, offers, "ShowPlacement");
		GoogleAnalyticsLog log = Add<GoogleAnalyticsLog>(Obj("Analytics"));
		levelBoard._PlayBT.GetComponent<Button>().onClick.AddPersistentListener(log, "PlayGame");

		// Debug tools.
		Add<FPSDisplay>(UI("FPS", canvas), f => f.Text = Label("FPSText", canvas));
		GameObject reporter = Obj("Reporter");
		Add<Reporter>(reporter);
		Add<ReporterGUI>(reporter);
		Add<CheatInbox>(Obj("CheatInbox"), c => c.button = new Vector2(10, 10));
		// TestDefault reads the title camera's SetData.
		Add<SetData>(title.transform.Find("TitleCamera").gameObject, s => { s.scaleX = 30; s.scaleY = 20; s.ratioX = 1; s.ratioY = 1; s.originImage = Texture("setData"); s.tic = sound; });
		GameObject prefsGold = Obj("TestDefault", title);
		Add<GUIText>(prefsGold);
		Add<TestDefault>(prefsGold);
		GameObject units = Obj("DebugP", title);
		Add<GUIText>(units);
		Add<DebugP>(units);
		Add<TestAPI>(Obj("TestAPI"), t => t.url = PromotionFeed);
	}

	static void Like<T>(string name, GameObject panel, string method, System.Action<T> set) where T : Component
	{
		Button b = Button(name, panel, null, null);
		T like = Add(b.gameObject, set);
		b.onClick.AddPersistentListener(like, method, 200);
	}
}
