/// <summary>
/// A hero card's own stats. UnitCard uses them instead of the table stats when the card's name
/// matches a HeroModel in PlayerData._myHeroCard.
/// </summary>
[System.Serializable]
public class HeroModel {

	public string name;
	/// <summary>
	/// One value per ParameterType, at that type's index.
	/// </summary>
	public int[] property = new int[7];

	public int getProperty(ParameterType type){
		return property[(int)type];
	}
}
