// Stand-in for NGUI's tweens: while enabled, after the delay, the value moves from `from` to `to`
// along the curve (straight when none is set), and the tween disables itself at the end.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public AnimationCurve animationCurve;
	public float delay;
	public float duration = 1f;
	float _elapsed;

	protected abstract void SetValue(float factor);

	public void ResetToBeginning()
	{
		_elapsed = 0f;
		SetValue(0f);
	}

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		if (tween == null)
		{
			tween = go.AddComponent<T>();
		}
		tween._elapsed = 0f;
		tween.delay = 0f;
		tween.duration = duration;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		_elapsed += Time.deltaTime;
		if (_elapsed < delay)
		{
			return;
		}
		float factor = duration > 0f ? Mathf.Clamp01((_elapsed - delay) / duration) : 1f;
		SetValue(animationCurve != null ? animationCurve.Evaluate(factor) : factor);
		if (factor >= 1f)
		{
			enabled = false;
		}
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void SetValue(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void SetValue(float factor)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = Begin<TweenScale>(go, duration);
		tween.from = go.transform.localScale;
		tween.to = scale;
		return tween;
	}
}

/// <summary>
/// Fades the object's panel, or else its widget.
/// </summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	float value
	{
		get
		{
			UIPanel panel = GetComponent<UIPanel>();
			return panel ? panel.alpha : GetComponent<UIWidget>().color.a;
		}
		set
		{
			UIPanel panel = GetComponent<UIPanel>();
			if (panel)
			{
				panel.alpha = value;
				return;
			}
			UIWidget widget = GetComponent<UIWidget>();
			Color color = widget.color;
			color.a = value;
			widget.color = color;
		}
	}

	protected override void SetValue(float factor)
	{
		value = from + (to - from) * factor;
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = Begin<TweenAlpha>(go, duration);
		tween.from = tween.value;
		tween.to = alpha;
		return tween;
	}
}
