// The Resources assets, built in code: prefabs with only what the scripts read, and blank placeholder art.
using UnityEngine;
using UnityEngine.UI;
using static Kit;

public static partial class Assets
{
	public static void Register()
	{
		Engine.BuildAsset("Other/CardInfo", () => UI("CardInfo", null));
		RegisterShopAssets();
		RegisterBattleAssets();
		RegisterUnitSkills();
		RegisterSpellAssets();
		RegisterTowerCards();
		RegisterHeroCards();
	}

	/// <summary>The achievement pop-up PlayerData pools: its first child shows the achievement's name; it goes
	/// back to the pool after a second (Message).</summary>
	public static GameObject AchievementPopup()
	{
		return Engine.BuildAsset(null, () =>
		{
			GameObject p = UI("AchievementPopup", null);
			Label("Content", p);
			Add<Message>(p);
			return p;
		});
	}

	static partial void RegisterShopAssets();
	static partial void RegisterBattleAssets();
	static partial void RegisterSpellAssets();
	static partial void RegisterUnitSkills();
	static partial void RegisterTowerCards();
	static partial void RegisterHeroCards();
}
