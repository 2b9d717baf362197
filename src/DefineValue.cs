/// <summary>
/// Holds one shared string constant that other code compares against.
/// </summary>
public static class DefineValue 
{
	public const string ENDLESS_UDON = "1";
}
