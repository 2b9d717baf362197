/// <summary>
/// Holds numeric layer indices; 3, 6 and 7 are skipped, and each index matches the bit position in
/// LayerMaskNo.
/// </summary>
public static class LayerNo
{
	public const int DEFAULT = 0;
	public const int TRANSPARENT_FX = 1;
	public const int IGNORE_RAYCAST = 2;
	public const int WATER = 4;
	public const int UI = 5;
	public const int FLIPPER = 8;
	public const int WALL = 9;
	public const int TEXT = 10;
	public const int BACK = 11;
	public const int UDON = 12;
	public const int UDON_JOINT = 13;
	public const int SOBA = 14;
	public const int EFFECT = 15;
	public const int UDON2 = 16;
	public const int UDON3 = 17;
	public const int UDON4 = 18;
	public const int UDON5 = 19;
	public const int UDON6 = 20;
}
