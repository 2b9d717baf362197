/*
 * Direction gives reverse, toggle and forward playback the signs -1, 0 and 1, and DisableCondition
 * uses the same signs for when to disable.
 */
namespace AnimationOrTween
{
	public enum Direction 
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
