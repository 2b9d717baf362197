/*
 * Checks two input paths. In the first, pressing a button tints its sprite and label to 0.6 grey
 * with a black outline, and releasing brings the white back. A scene fade then disables the button
 * at its normal white, so a tap plays no sound and makes no call. In the second, the fall-through
 * catcher turns raw drag and press notifications into drag, pinch and pinch-end events.
 */
using System.Collections.Generic;
using Example;
using UnityEngine;
using Xunit;

public class InterfaceTests
{
	[Fact]
	public void APressTintsTheButtonAndItsChildrenAndAFadeDisablesItInItsNormalColour()
	{
		Play.Start();
		GameObject start = Play.Find("StartButton");
		UICamera.Notify(start, "OnPress", true);
		Host.RunFrame();
		Assert.Equal(new Color(0.6f, 0.6f, 0.6f, 1f), start.GetComponent<UISprite>().color);
		Assert.Equal(new Color(0.6f, 0.6f, 0.6f, 1f), Play.Get<UILabel>("StartButtonLabel").color);
		Assert.Equal(new Color(0f, 0f, 0f, 1f), Play.Get<UILabel>("StartButtonLabel").effectColor);
		UICamera.Notify(start, "OnPress", false);
		Host.RunFrame();
		Assert.Equal(Color.white, Play.Get<UILabel>("StartButtonLabel").color);
		SingletonMonoBehaviour<SceneManager>.Instance.MoveSceneFade("Load");
		Host.RunFrame();
		Assert.False(start.GetComponent<UIButton>().isEnabled);
		Assert.Equal(Color.white, start.GetComponent<UISprite>().color);
		Player.Tap("RankingButton");
		Assert.Empty(Play.Effects);
		Assert.DoesNotContain("showLeaderBoard(0)", Play.Calls);
	}

	[Fact]
	public void FallThroughSwallowsTheFirstDragMoveAndTurnsTwoTouchesIntoAPinch()
	{
		Play.Start();
		FallThroughCatcher catcher = SingletonMonoBehaviour<FallThroughCatcher>.Instance;
		List<Vector2> drags = new List<Vector2>();
		List<float> pinches = new List<float>();
		int pinchEnds = 0;
		catcher.onDrag += drags.Add;
		catcher.onPinch += pinches.Add;
		catcher.onPinchEnd += () => pinchEnds++;
		UICamera.Notify(UICamera.fallThrough, "OnDrag", new Vector2(5f, 0f));
		// The first drag move is swallowed, so only the second, (7, 0), is reported.
		UICamera.Notify(UICamera.fallThrough, "OnDrag", new Vector2(7f, 0f));
		Assert.Equal(new[] { new Vector2(7f, 0f) }, drags);
		UICamera.touchPositions.AddRange(new[] { new Vector2(0f, 0f), new Vector2(100f, 0f) });
		UICamera.Notify(UICamera.fallThrough, "OnDrag", new Vector2(1f, 0f));
		UICamera.touchPositions[1] = new Vector2(150f, 0f);
		// Touches 100 apart set the base distance, so the first pinch reports 1; moving the second
		// touch to 150 reports 150 / 100 = 1.5, and no drag is reported while pinching.
		UICamera.Notify(UICamera.fallThrough, "OnDrag", new Vector2(1f, 0f));
		Assert.Equal(new[] { 1f, 1.5f }, pinches);
		Assert.Single(drags);
		UICamera.touchPositions.RemoveAt(1);
		// Releasing with one touch left ends the pinch exactly once.
		UICamera.Notify(UICamera.fallThrough, "OnPress", false);
		UICamera.touchPositions.Clear();
		Assert.Equal(1, pinchEnds);
		Assert.False(catcher.IsPinching);
	}
}
