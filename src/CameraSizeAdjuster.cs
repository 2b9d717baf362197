/*
 * Recomputes the attached camera's orthographic size whenever the UIAdjuster base runs AdjustUI,
 * including in edit mode. It scales a basis size by the basis aspect rate divided by the current
 * aspect rate.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class CameraSizeAdjuster : UIAdjuster
{
	private enum AspectRateType
	{
		iPhone4,
		iPhone5
	}

	private static readonly Dictionary<AspectRateType, float> ASPECT_RATE_DICT;

	[SerializeField]
	private float _basisCameraSize = 6f;

	[SerializeField]
	private AspectRateType _basisAspectRateType = AspectRateType.iPhone5;

	static CameraSizeAdjuster()
	{
		ASPECT_RATE_DICT = new Dictionary<AspectRateType, float>
		{
			{ AspectRateType.iPhone4, 0.6666667f },
			{ AspectRateType.iPhone5, 0.5633803f }
		};
	}

	protected override void AdjustUI()
	{
		base.AdjustUI();
		float basisAspectRate = ASPECT_RATE_DICT[_basisAspectRateType];
		// The size falls as the current rate rises. With the defaults of 6 and 0.5633803, a
		// current rate of 0.75 gives 6 × 0.5633803 / 0.75 ≈ 4.51.
		GetComponent<Camera>().orthographicSize = _basisCameraSize * basisAspectRate / base.CurrentAspectRate;
	}
}
