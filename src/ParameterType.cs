/// <summary>
/// The stats a HeroModel holds, in the order of HeroModel.property.
/// </summary>
public enum ParameterType {Health, Power, Armor, MagicResistance, Range, Speed, Reload}
