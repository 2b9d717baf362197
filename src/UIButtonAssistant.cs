/*
 * Base helper for UIButton objects. Awake sets the button's state colors, adds a click sound and
 * records the starting colors of child labels and sprites. Update disables the button while
 * SceneManager is fading. LateUpdate then applies that state and tints the recorded children by
 * the tween target sprite's current color.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIButtonAssistant : MonoBehaviour
{
	private struct ChildLabel
	{
		public UILabel Label;

		public Color InitialLabelColor;

		public Color InitialLabelEffectColor;
	}

	private struct ChildSprite
	{
		public UISprite Sprete;

		public Color InitialSpriteColor;
	}

	/// <summary>
	/// Set every frame from the fade state, and also decides whether the click sound plays.
	/// </summary>
	protected bool _isEnabled = true;

	protected Color _normalColor = new Color(1f, 1f, 1f, 1f);

	protected Color _hoverColor = new Color(1f, 1f, 1f, 1f);

	protected Color _pressedColor = new Color(0.6f, 0.6f, 0.6f, 1f);

	protected Color _disabledColor = new Color(0.4f, 0.4f, 0.4f, 1f);

	protected string _seName = "SE_Button";

	protected float _transitionTime = 0.05f;

	private List<ChildLabel> _childLabelList = new List<ChildLabel>();

	private List<ChildSprite> _childSpriteList = new List<ChildSprite>();

	protected virtual void Awake()
	{
		GetComponent<UIButton>().defaultColor = _normalColor;
		GetComponent<UIButton>().hover = _hoverColor;
		GetComponent<UIButton>().pressed = _pressedColor;
		GetComponent<UIButton>().disabledColor = _disabledColor;
		GetComponent<UIButton>().duration = _transitionTime;
		EventDelegate.Add(GetComponent<UIButton>().onClick, PlaySE);
		// GetComponentsInChildren also returns components on this object itself. Only active ones
		// present at Awake are recorded.
		foreach (UILabel label in GetComponentsInChildren<UILabel>())
		{
			ChildLabel childLabel = default(ChildLabel);
			childLabel.Label = label;
			childLabel.InitialLabelColor = label.color;
			childLabel.InitialLabelEffectColor = label.effectColor;
			_childLabelList.Add(childLabel);
		}
		foreach (UISprite sprite in GetComponentsInChildren<UISprite>())
		{
			ChildSprite childSprite = default(ChildSprite);
			childSprite.Sprete = sprite;
			childSprite.InitialSpriteColor = sprite.color;
			_childSpriteList.Add(childSprite);
		}
	}

	protected virtual void Update()
	{
		_isEnabled = !SingletonMonoBehaviour<SceneManager>.Instance.IsFading;
	}

	protected virtual void LateUpdate()
	{
		Color disabledColor = _disabledColor;
		if (SingletonMonoBehaviour<SceneManager>.Instance.IsFading)
		{
			// During a fade the disabled color is replaced by the normal color, so buttons
			// switched off by the fade keep their normal look.
			disabledColor = _normalColor;
		}
		GetComponent<UIButton>().disabledColor = disabledColor;
		GetComponent<UIButton>().isEnabled = _isEnabled;
		UpdateColor();
	}

	protected void UpdateColor()
	{
		Color color = GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().color;
		foreach (ChildLabel childLabel in _childLabelList)
		{
			// Colors multiply per channel. A white label under the pressed color of 0.6 gray
			// becomes 0.6 gray, and a red label becomes dark red.
			childLabel.Label.color = childLabel.InitialLabelColor * color;
			childLabel.Label.effectColor = childLabel.InitialLabelEffectColor * color;
		}
		foreach (ChildSprite childSprite in _childSpriteList)
		{
			childSprite.Sprete.color = childSprite.InitialSpriteColor * color;
		}
	}

	private void PlaySE()
	{
		// No sound plays while a fade has disabled the button.
		if (_isEnabled)
		{
			SingletonMonoBehaviour<SEManager>.Instance.PlaySE(_seName, 0f, 1f);
		}
	}
}
