using UnityEngine;

public static class ValueData
{
	public static readonly Vector2 SCREEN_SIZE_640_960 = new Vector2(640f, 960f);

	public static readonly Vector2 SCREEN_SIZE_640_1136 = new Vector2(640f, 1136f);

	/// <summary>
	/// The screen's width/height over the basis's; the inverse when isWidthBasis is false. A
	/// 768x1024 screen against 640x1136 gives 1.33.
	/// </summary>
	public static float GetScreenSizeRate(Vector2 basis, bool isWidthBasis = true)
	{
		float rate = ((float)Screen.width / (float)Screen.height) / (basis.x / basis.y);
		return isWidthBasis ? rate : 1f / rate;
	}

	/// <summary>
	/// How far the rate is from 1, as a positive number.
	/// </summary>
	public static float GetScreenSizeRateDistance(Vector2 basis)
	{
		return Mathf.Abs(GetScreenSizeRate(basis) - 1f);
	}
}
