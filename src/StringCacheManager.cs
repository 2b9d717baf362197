public static class StringCacheManager
{
	/// <summary>
	/// Follows the best level on the title.
	/// </summary>
	public const string LEVEL = "レベル";
}
