/*
 * Drives the stage select scene through the test harness by starting play, saving a best level and
 * clicking the start button, then checks lock state, button layout, union paging, scrolling and
 * scene routing. Every test enters through OpenStageSelect, so the saved best level is in place
 * before the scene opens. Button names are five-digit, zero-padded stage numbers, and they are
 * used both as click targets and, through int.Parse, as the expected stage number in the cache.
 */
using Example;
using UnityEngine;
using Xunit;

public class StageSelectTests
{
	/// <summary>
	/// Saves the best level before clicking the start button, so the stage select screen builds its
	/// locks from that value.
	/// </summary>
	static void OpenStageSelect(int bestLevel)
	{
		Play.Start();
		SingletonMonoBehaviour<GameDataManager>.Instance.UpdateHighScore(bestLevel);
		Play.Click("StartButton");
	}

	[Fact]
	public void LocksFollowTheSavedBestLevel()
	{
		// With a best level of 3, stage 4 must still be open and stage 5 the first one locked.
		// Clicking the locked button must leave the scene on StageSelect.
		OpenStageSelect(3);
		Assert.Equal("main_stageselect_button", Play.Get<UISprite>("00004").spriteName);
		Assert.True(Play.Get<UIButton>("00004").isEnabled);
		Assert.Equal("main_select_stage_lock", Play.Get<UISprite>("00005").spriteName);
		Assert.False(Play.Get<UIButton>("00005").isEnabled);
		// Uses the generic Find extension below, which looks only at direct children of the
		// button.
		Assert.False(Play.Find("00005").transform.Find<UILabel>("StageNoLabel").enabled);
		Play.Click("00005");
		Assert.Equal("StageSelect", Application.loadedLevelName);
	}

	[Fact]
	public void StageButtonsAreNamedInOrderInTwoUnionsOfTwenty()
	{
		// A best level of 0 is enough here; the layout checks do not depend on locks.
		OpenStageSelect(0);
		var unions = SingletonMonoBehaviour<StageSelectManager>.Instance.UnionList;
		Assert.Equal(2, unions.Count);
		Assert.Equal("00001", unions[0].transform.GetChild(0).name);
		Assert.Equal("00021", unions[1].transform.GetChild(0).name);
		Assert.Equal(20, unions[1].transform.childCount);
		Assert.Equal(new Vector3(0f, 0f, 0f), unions[0].transform.localPosition);
		// The second union starts 700 units to the left of the first, which sits at the origin.
		Assert.Equal(new Vector3(-700f, 0f, 0f), unions[1].transform.localPosition);
		Assert.True(unions[0].transform.GetChild(1).localPosition.x > unions[0].transform.GetChild(0).localPosition.x);
	}

	[Fact]
	public void PagingSlidesTheUnionsOnTheEaseInOutCurveAndSwapsThePagingButtons()
	{
		OpenStageSelect(0);
		var unions = SingletonMonoBehaviour<StageSelectManager>.Instance.UnionList;
		Assert.Null(Play.Find("BackUnionButton"));
		Player.Tap("NextUnionButton");
		Host.Run(0.1f);
		// At 0.1 s the second union's x is expected between 518 and 519, so it has covered only
		// about 181 of its 700 units. By 0.4 s it must rest at 0.
		Assert.InRange(unions[1].transform.localPosition.x, 518f, 519f);
		Host.Run(0.3f);
		Assert.Equal(0f, unions[1].transform.localPosition.x, 3);
		Assert.Equal(-700f, unions[0].transform.localPosition.x, 3);
		Assert.Null(Play.Find("NextUnionButton"));
		Play.Click("00021");
		Play.Click("BackUnionButton");
		// These checks follow the Back click with no Host.Run, so the test expects that slide to
		// be finished once the click returns.
		Assert.Equal(0f, unions[0].transform.localPosition.x, 3);
		Assert.Equal(700f, unions[1].transform.localPosition.x, 3);
		Assert.NotNull(Play.Find("NextUnionButton"));
		Assert.Null(Play.Find("BackUnionButton"));
	}

	[Fact]
	public void BackReturnsToTheTitle()
	{
		OpenStageSelect(0);
		Play.Click("BackButton");
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void SwipeScrollsWithinTheBorders()
	{
		OpenStageSelect(0);
		Transform scroll = Play.Find("ScrollView").transform;
		Player.Swipe(-200f);
		Host.Run(1f);
		float y = scroll.localPosition.y;
		Assert.InRange(y, -1730f, -200f);
		for (int i = 0; i < 4; i++)
		{
			Player.Swipe(-500f);
		}
		// Four swipes of -500 would go far past the border, so the scroll must stop at -(1400 +
		// 2.5 × 132) = -1730, the same lower bound used above. Five swipes of +400 must then stop
		// at 0.
		Assert.Equal(-(1400f + 2.5f * 132f), scroll.localPosition.y, 2);
		for (int i = 0; i < 5; i++)
		{
			Player.Swipe(400f);
		}
		Assert.Equal(0f, scroll.localPosition.y, 2);
	}

	[Theory]
	[InlineData("00001", "Game")]
	[InlineData("00005", "Game")]
	[InlineData("00006", "Load")]
	public void EveryFifthStageAfterTheFirstGoesThroughLoad(string button, string scene)
	{
		// With a best level of 10, stages 1, 5 and 6 are all unlocked. For "00006", int.Parse
		// gives 6 as the expected StageNo.
		OpenStageSelect(10);
		Play.Click(button);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(int.Parse(button), SingletonMonoBehaviour<CacheManager>.Instance.StageNo);
		Assert.True(SingletonMonoBehaviour<CacheManager>.Instance.NeetToShowHelp);
	}

	[Fact]
	public void LoadButtonLeadsToTheGame()
	{
		OpenStageSelect(10);
		Play.Click("00006");
		// The Load scene is expected to make "updateAd(2)" its latest native call.
		Assert.Equal("updateAd(2)", Play.Calls[Play.Calls.Count - 1]);
		Play.Click("LoadEndButton");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal("レベル 06", Play.Text("LevelLabel"));
	}
}

static class TransformFind
{
	/// <summary>
	/// Checks only the direct children of the transform and returns the component of the first
	/// child whose name matches. When no child matches it returns default(T), which is null for
	/// component types.
	/// </summary>
	public static T Find<T>(this Transform transform, string name)
	{
		foreach (Transform child in transform)
		{
			if (child.name == name)
			{
				return child.GetComponent<T>();
			}
		}
		return default(T);
	}
}
