public static class NameData 
{
	/// <summary>
	/// The score unit is empty, so scores show without a suffix.
	/// </summary>
	public const string SCORE_UNIT = "";
}
