/// <summary>
/// The font a SetFont label takes, as an index into Localization.fonts.
/// </summary>
public enum eFont {
	Default,
	Title,
	Menu
}
