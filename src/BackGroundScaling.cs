/*
 * Enlarges the object's scale once, multiplying it by 1 plus ValueData's distance rate; a rate of
 * 0.2 gives 1.2 times the scale.
 */
using UnityEngine;

public class BackGroundScaling : MonoBehaviour
{
	private void Awake()
	{
		base.transform.localScale *= 1f + ValueData.GetScreenSizeRateDistance(ValueData.SCREEN_SIZE_640_1136);
	}
}
