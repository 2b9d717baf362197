/// <summary>
/// Separates the icon variant, 0, from the button variant, 1.
/// </summary>
public enum WallAdButtonType
{
	Icon = 0,
	Button = 1,
}
