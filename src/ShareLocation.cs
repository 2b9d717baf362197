/// <summary>
/// Lists the four places the share action can be taken from.
/// </summary>
public enum ShareLocation
{
	Title,
	Result,
	Clear,
	Miss,
}
