/// <summary>
/// Column indices in a stage-level table row: level, life, then stages 1 to 5.
/// </summary>
public static class StageLevelColumnNo 
{
	public const int LEVEL = 0;
	public const int LIFE = 1;
	public const int STAGE1 = 2;
	public const int STAGE2 = 3;
	public const int STAGE3 = 4;
	public const int STAGE4 = 5;
	public const int STAGE5 = 6;
}
