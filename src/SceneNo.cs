/// <summary>
/// Maps each scene to a fixed integer: title 0, stage select 1, load 2, game 3, result 4, then
/// stages 5 to 44.
/// </summary>
public static class SceneNo
{
	public const int GAME = 3;
	public const int LOAD = 2;
	public const int RESULT = 4;
	/// <summary>
	/// Stage numbers follow the text order of the names, so a stage's number cannot be found by
	/// adding an offset to its stage number.
	/// </summary>
	public const int STAGE1 = 5;
	public const int STAGE10 = 6;
	public const int STAGE11 = 7;
	public const int STAGE12 = 8;
	public const int STAGE13 = 9;
	public const int STAGE14 = 10;
	public const int STAGE15 = 11;
	public const int STAGE16 = 12;
	public const int STAGE17 = 13;
	public const int STAGE18 = 14;
	public const int STAGE19 = 15;
	/// <summary>
	/// STAGE2 is 16, not 6, because Stage10 to Stage19 come before it.
	/// </summary>
	public const int STAGE2 = 16;
	public const int STAGE20 = 17;
	public const int STAGE21 = 18;
	public const int STAGE22 = 19;
	public const int STAGE23 = 20;
	public const int STAGE24 = 21;
	public const int STAGE25 = 22;
	public const int STAGE26 = 23;
	public const int STAGE27 = 24;
	public const int STAGE28 = 25;
	public const int STAGE29 = 26;
	public const int STAGE3 = 27;
	public const int STAGE30 = 28;
	public const int STAGE31 = 29;
	public const int STAGE32 = 30;
	public const int STAGE33 = 31;
	public const int STAGE34 = 32;
	public const int STAGE35 = 33;
	public const int STAGE36 = 34;
	public const int STAGE37 = 35;
	public const int STAGE38 = 36;
	public const int STAGE39 = 37;
	public const int STAGE4 = 38;
	/// <summary>
	/// STAGE40 is 39, which is why STAGE5 starts at 40 and STAGE9 ends at 44.
	/// </summary>
	public const int STAGE40 = 39;
	public const int STAGE5 = 40;
	public const int STAGE6 = 41;
	public const int STAGE7 = 42;
	public const int STAGE8 = 43;
	public const int STAGE9 = 44;
	public const int STAGE_SELECT = 1;
	public const int TITLE = 0;
}
