/*
 * Starts the Title, StageSelect and Result scenes on a tall 1080x2340 phone and a 768x1024 iPad
 * and checks the camera, scales and positions against formulas worked from the 640x1136 base
 * layout. The constant 0.5633803 is 640/1136, the base width over height.
 */
using UnityEngine;
using Xunit;

public class ScreenTests
{
	const int TALL_WIDTH = 1080;
	const int TALL_HEIGHT = 2340;

	static float Y(string name)
	{
		return Play.Find(name).transform.localPosition.y;
	}

	static float Scale(string name)
	{
		return Play.Find(name).transform.localScale.x;
	}

	[Fact]
	public void TitleFitsATallPhoneAndAnIPad()
	{
		Play.Start("Title", TALL_WIDTH, TALL_HEIGHT);
		// The size of 6 at the base aspect grows as the screen narrows: 6 × 0.5634 / 0.4615 is
		// about 7.32, and 0.75 on the iPad gives about 4.51.
		Assert.Equal(6f * 0.5633803f / (1080f / 2340f), Play.Get<Camera>("Camera").orthographicSize, 3);
		Assert.Equal(51f, Y("BottomButtons"), 3);
		Assert.Equal(1f + (1f - (1080f / 2340f) / (640f / 1136f)), Scale("Background"), 3);
		Play.Start("Title", 768, 1024, "iPad4,1");
		Assert.Equal(6f * 0.5633803f / 0.75f, Play.Get<Camera>("Camera").orthographicSize, 3);
		// 1.125 is 0.75 over 640/960, so the iPad moves the buttons by 300 × (1/1.125 − 1), about
		// −33.3, to about 17.7.
		Assert.Equal(51f + 300f * (1f / 1.125f - 1f), Y("BottomButtons"), 3);
		Assert.Equal(0.75f / (640f / 1136f), Scale("Background"), 3);
	}

	[Fact]
	public void StageSelectFitsATallPhoneAndAnIPad()
	{
		Play.Start("StageSelect", TALL_WIDTH, TALL_HEIGHT);
		// rate is about 0.819 here: the screen's width-to-height ratio over the base one.
		float rate = (1080f / 2340f) / (640f / 1136f);
		Assert.Equal(rate, Scale("StageSelectPanel"), 3);
		Assert.Equal(240f - 30f * rate, Y("StageSelectPanel"), 3);
		Assert.Equal(212f, Y("BottomPanel"), 3);
		Assert.Equal(-212f, Y("TopPanel"), 3);
		Assert.Equal(700f, SingletonMonoBehaviour<StageSelectManager>.Instance.UnionMoveDistance, 3);
		Play.Start("StageSelect", 768, 1024, "iPad4,1");
		Assert.Equal(0.75f / (640f / 1136f), Scale("StageSelectPanel"), 3);
		Assert.Equal(190f, Y("StageSelectPanel"), 3);
		Assert.Equal(130f, Y("BottomPanel"), 3);
		Assert.Equal(-130f, Y("TopPanel"), 3);
		Assert.Equal(700f / ((640f / 960f) / 0.75f), SingletonMonoBehaviour<StageSelectManager>.Instance.UnionMoveDistance, 3);
	}

	[Fact]
	public void StageSelectScrollBordersFollowTheScreen()
	{
		Play.Start("StageSelect", TALL_WIDTH, TALL_HEIGHT);
		float aspect = 1080f / 640f;
		// 1400 scaled by the width ratio 1.6875 is 2362.5, so displace is (2362.5 − 2340) / 2 =
		// 11.25.
		float displace = (1400f * aspect - 2340f) * 0.5f;
		Assert.Equal(displace, Play.Get<UIPanel>("ScrollView").clipOffset.y, 3);
		Assert.Equal(1136f + displace, Play.Get<UIPanel>("ScrollView").GetViewSize().y, 3);
		Assert.Equal(displace * aspect, Y("BackSprite1"), 3);
		// The scroll limit becomes −(1400 + 2.5 × 11.25 / 1.6875), about −1416.7, while the iPad's
		// stays at −1550.
		Assert.Equal(-(1400f + 2.5f * displace / aspect), Scroll(-6000f), 2);
		Play.Start("StageSelect", 768, 1024, "iPad4,1");
		Assert.Equal(0f, Play.Get<UIPanel>("ScrollView").clipOffset.y, 3);
		Assert.Equal(-1550f, Scroll(-6000f), 2);
	}

	/// <summary>
	/// Swipes 300 at a time until the total reaches dy (20 swipes for −6000), enough to push the
	/// view to its limit, then returns the view's local y.
	/// </summary>
	static float Scroll(float dy)
	{
		for (float moved = 0f; moved > dy; moved -= 300f)
		{
			Example.Player.Swipe(-300f);
		}
		return Play.Find("ScrollView").transform.localPosition.y;
	}

	[Fact]
	public void ResultShrinksOnATallPhoneAndKeepsItsLayoutOnAnIPad()
	{
		Play.Start("Result", TALL_WIDTH, TALL_HEIGHT);
		float rate = (1080f / 2340f) / (640f / 1136f);
		// With rate about 0.819, ResultBack sits at about 98.8, and the buttons shrink to rate
		// squared, about 0.671.
		Assert.Equal(50f + 40f / rate, Y("ResultBack"), 3);
		Assert.Equal(11f + 14f / rate * 0.85f, Y("RetryButton"), 3);
		Assert.Equal(rate * rate, Scale("RetryButton"), 3);
		Assert.Equal(-20f + 14f / rate, Y("ToTitleButton"), 3);
		Assert.Equal(Y("ToTitleButton") + 110f * rate * rate, Y("ToStageSelectButton"), 3);
		Play.Start("Result", 768, 1024, "iPad4,1");
		Assert.Equal(50f, Y("ResultBack"), 3);
		Assert.Equal(1f, Scale("RetryButton"), 3);
		Assert.Equal(90f, Y("ToStageSelectButton"), 3);
	}
}
