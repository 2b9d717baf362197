/// <summary>
/// Holds the app's bundle identifier, version and product name as string constants.
/// </summary>
public static class PlayerSettingsValue 
{
	public const string BUNDLE_IDENTIFIER = "jp.co.norvetro.Udon";
	public const string BUNDLE_VERSION = "1.0";
	public const string PRODUCT_NAME = "うどんちゅるん";
}
