/// <summary>
/// Holds one bit per layer for layer-mask tests, using the same indices as LayerNo.
/// </summary>
public static class LayerMaskNo
{
	public const int DEFAULT = 1 << 0;
	public const int TRANSPARENT_FX = 1 << 1;
	public const int IGNORE_RAYCAST = 1 << 2;
	public const int WATER = 1 << 4;
	public const int UI = 1 << 5;
	public const int FLIPPER = 1 << 8;
	public const int WALL = 1 << 9;
	public const int TEXT = 1 << 10;
	public const int BACK = 1 << 11;
	/// <summary>
	/// Values can be OR-ed into one mask: UDON | UDON2 is 4096 + 65536 = 69632.
	/// </summary>
	public const int UDON = 1 << 12;
	public const int UDON_JOINT = 1 << 13;
	public const int SOBA = 1 << 14;
	public const int EFFECT = 1 << 15;
	public const int UDON2 = 1 << 16;
	public const int UDON3 = 1 << 17;
	public const int UDON4 = 1 << 18;
	public const int UDON5 = 1 << 19;
	public const int UDON6 = 1 << 20;
}
