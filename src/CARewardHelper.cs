/// <summary>
/// Static Init that AdManager calls when review mode is off; its body is empty.
/// </summary>
public static class CARewardHelper
{
	public static void Init()
	{
	}
}
