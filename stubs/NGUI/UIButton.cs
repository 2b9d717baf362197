// Stand-in for NGUI's button and event delegates: clicks run the delegates, presses and the enabled
// state tint the target widget at once.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	Callback _callback;

	public EventDelegate()
	{
	}

	public EventDelegate(Callback callback)
	{
		_callback = callback;
	}

	/// <summary>
	/// Runs the callback, if there is one.
	/// </summary>
	public bool Execute()
	{
		if (_callback == null)
		{
			return false;
		}
		_callback();
		return true;
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate found = list.Find(item => item._callback != null && item._callback.Equals(callback));
		if (found != null)
		{
			return found;
		}
		EventDelegate added = new EventDelegate(callback);
		list.Add(added);
		return added;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate item in list.ToArray())
		{
			item.Execute();
		}
	}
}

public class UIButton : MonoBehaviour
{
	public static UIButton current;

	public Color defaultColor = Color.white;
	/// <summary>
	/// This stub has no hover handling, so this colour is never used, while NGUI tints the target
	/// with it on hover.
	/// </summary>
	public Color hover = Color.white;
	public Color pressed = new Color(0.7f, 0.7f, 0.7f, 1f);
	public Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);
	public float duration = 0.2f;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public string normalSprite = string.Empty;
	[SerializeField]
	GameObject _tweenTarget;
	[SerializeField]
	bool _isEnabled = true;

	/// <summary>
	/// The button's own object unless another is set.
	/// </summary>
	public GameObject tweenTarget
	{
		get { return _tweenTarget ? _tweenTarget : gameObject; }
		set { _tweenTarget = value; }
	}

	public bool isEnabled
	{
		get { return enabled && _isEnabled; }
		set
		{
			if (_isEnabled == value)
			{
				return;
			}
			_isEnabled = value;
			SetColor(value ? defaultColor : disabledColor);
		}
	}

	/// <summary>
	/// The colour changes at once and duration is ignored, unlike NGUI, which tweens the target's
	/// colour over duration.
	/// </summary>
	void SetColor(Color color)
	{
		UIWidget widget = tweenTarget.GetComponent<UIWidget>();
		if (widget)
		{
			widget.color = color;
		}
	}

	void OnPress(bool isPressed)
	{
		if (isEnabled)
		{
			SetColor(isPressed ? pressed : defaultColor);
		}
	}

	void OnClick()
	{
		if (!isEnabled)
		{
			return;
		}
		current = this;
		EventDelegate.Execute(onClick);
		current = null;
	}
}
