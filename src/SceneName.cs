/// <summary>
/// Maps each scene to its name string; the entries are in text order, so Stage10 comes before
/// Stage2.
/// </summary>
public static class SceneName
{
	public const string GAME = "Game";
	public const string LOAD = "Load";
	public const string RESULT = "Result";
	/// <summary>
	/// Each STAGE constant here pairs with the constant of the same name in SceneNo.
	/// </summary>
	public const string STAGE1 = "Stage1";
	public const string STAGE10 = "Stage10";
	public const string STAGE11 = "Stage11";
	public const string STAGE12 = "Stage12";
	public const string STAGE13 = "Stage13";
	public const string STAGE14 = "Stage14";
	public const string STAGE15 = "Stage15";
	public const string STAGE16 = "Stage16";
	public const string STAGE17 = "Stage17";
	public const string STAGE18 = "Stage18";
	public const string STAGE19 = "Stage19";
	/// <summary>
	/// STAGE2 sits after STAGE19 because the entries follow text order, not stage number.
	/// </summary>
	public const string STAGE2 = "Stage2";
	public const string STAGE20 = "Stage20";
	public const string STAGE21 = "Stage21";
	public const string STAGE22 = "Stage22";
	public const string STAGE23 = "Stage23";
	public const string STAGE24 = "Stage24";
	public const string STAGE25 = "Stage25";
	public const string STAGE26 = "Stage26";
	public const string STAGE27 = "Stage27";
	public const string STAGE28 = "Stage28";
	public const string STAGE29 = "Stage29";
	public const string STAGE3 = "Stage3";
	public const string STAGE30 = "Stage30";
	public const string STAGE31 = "Stage31";
	public const string STAGE32 = "Stage32";
	public const string STAGE33 = "Stage33";
	public const string STAGE34 = "Stage34";
	public const string STAGE35 = "Stage35";
	public const string STAGE36 = "Stage36";
	public const string STAGE37 = "Stage37";
	public const string STAGE38 = "Stage38";
	public const string STAGE39 = "Stage39";
	public const string STAGE4 = "Stage4";
	public const string STAGE40 = "Stage40";
	public const string STAGE5 = "Stage5";
	public const string STAGE6 = "Stage6";
	public const string STAGE7 = "Stage7";
	public const string STAGE8 = "Stage8";
	public const string STAGE9 = "Stage9";
	/// <summary>
	/// STAGE_SELECT and TITLE come last under the same text ordering, although SceneNo numbers them
	/// 1 and 0.
	/// </summary>
	public const string STAGE_SELECT = "StageSelect";
	public const string TITLE = "Title";
}
