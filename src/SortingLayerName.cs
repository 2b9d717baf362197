/// <summary>
/// Holds the sorting layer names as string constants.
/// </summary>
public static class SortingLayerName 
{
	public const string DEFAULT = "Default";
	public const string UDON = "Udon";
	public const string UDON_BACK = "UdonBack";
	public const string UDON_FRONT = "UdonFront";
}
