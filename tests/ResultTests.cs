/*
 * Opens the Result scene under chosen stage numbers, clear flags and best levels, then checks what
 * it shows, which native calls it sends and where its buttons lead. AdTests walks from the title
 * through stage select and a played stage to the result, checking the ad and play-count calls in
 * the order Play.Calls records them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultTests
{
	/// <summary>
	/// Starts from the title, stores bestLevel as the high score and the stage and clear flag in
	/// CacheManager, then fades to Result; the second of running lets the fade and the scene's
	/// start finish.
	/// </summary>
	static void OpenResult(int stageNo, bool isClear, int bestLevel = 0)
	{
		Play.Start();
		SingletonMonoBehaviour<GameDataManager>.Instance.UpdateHighScore(bestLevel);
		SingletonMonoBehaviour<CacheManager>.Instance.StageNo = stageNo;
		SingletonMonoBehaviour<CacheManager>.Instance.IsClear = isClear;
		SingletonMonoBehaviour<SceneManager>.Instance.MoveSceneFade("Result");
		Host.Run(1f);
	}

	[Fact]
	public void AFirstClearShowsTheScoreTheBestAndTheBadgeAndAsksForAReview()
	{
		// With no best yet, clearing stage 3 makes 3 the new best, which brings the badge, the
		// effect and the review request just before the score report.
		OpenResult(3, true);
		Assert.Equal("BGM_Result", Play.Music);
		Assert.Equal("ending_clear", Play.Get<UISprite>("ResultSprite").spriteName);
		Assert.Equal("3", Play.Text("ResultLabel"));
		Assert.Equal("3", Play.Text("BestLabel"));
		Assert.NotNull(Play.Find("NewRecordBadge"));
		Assert.NotNull(Play.Find("BestScoreEffect"));
		Assert.NotNull(Play.Find("NextLevelButton"));
		Assert.Null(Play.Find("RetryButton"));
		Assert.Equal(new[] { "showReviewPopup()", "reportScore(" + Config.GetRankingKey() + ", 3)" }, Play.Calls.Skip(Play.Calls.Count - 2));
	}

	[Fact]
	public void AMissShowsZeroTheBestSoFarAndNoBadge()
	{
		// A miss reports 0 as the score while the stored best of 3 is kept.
		OpenResult(5, false, 3);
		Assert.Equal("ending_gameover", Play.Get<UISprite>("ResultSprite").spriteName);
		Assert.Equal("0", Play.Text("ResultLabel"));
		Assert.Equal("3", Play.Text("BestLabel"));
		Assert.Null(Play.Find("NewRecordBadge"));
		Assert.Null(Play.Find("BestScoreEffect"));
		Assert.Null(Play.Find("NextLevelButton"));
		Assert.NotNull(Play.Find("RetryButton"));
		Assert.DoesNotContain("showReviewPopup()", Play.Calls);
		Assert.Equal("reportScore(" + Config.GetRankingKey() + ", 0)", Play.Calls.Last());
	}

	[Fact]
	public void ClearingALevelBelowTheBestIsNoRecord()
	{
		OpenResult(2, true, 3);
		Assert.Equal("2", Play.Text("ResultLabel"));
		Assert.Equal("3", Play.Text("BestLabel"));
		Assert.Null(Play.Find("NewRecordBadge"));
		Assert.DoesNotContain("showReviewPopup()", Play.Calls);
	}

	[Fact]
	public void ClearingTheLastStageShowsTheAllClearAndNoNextLevel()
	{
		// Stage 40 is treated as the last stage: the all-clear sprite shows and Retry replaces
		// Next.
		OpenResult(40, true, 39);
		Assert.Equal("ending_allclear", Play.Get<UISprite>("ResultSprite").spriteName);
		Assert.Null(Play.Find("NextLevelButton"));
		Assert.NotNull(Play.Find("RetryButton"));
	}

	[Theory]
	[InlineData(3, "Game")]
	[InlineData(5, "Load")]
	public void NextLevelSkipsTheHelp(int stageNo, string scene)
	{
		// Next from stage 3 goes straight to Game, from stage 5 through Load; either way the stage
		// number rises by one with the help turned off.
		OpenResult(stageNo, true);
		Play.Click("NextLevelButton");
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(stageNo + 1, SingletonMonoBehaviour<CacheManager>.Instance.StageNo);
		Assert.False(SingletonMonoBehaviour<CacheManager>.Instance.NeetToShowHelp);
	}

	[Fact]
	public void RetryReplaysTheStageWithoutTheHelp()
	{
		OpenResult(4, false);
		Play.Click("RetryButton");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal("レベル 04", Play.Text("LevelLabel"));
		Assert.Null(Play.Find("Help"));
		Assert.True(SingletonMonoBehaviour<GameManager>.Instance.IsPlayingGame);
	}

	[Fact]
	public void ToTitleAndToStageSelectLeaveTheResult()
	{
		OpenResult(4, false);
		// Time scale is slowed first to show that the click itself resets it to 1, before the new
		// scene loads half a second later.
		Time.timeScale = 0.5f;
		Play.Click("ToStageSelectButton");
		Assert.Equal(1f, Time.timeScale);
		Host.Run(0.5f);
		Assert.Equal("StageSelect", Application.loadedLevelName);
		OpenResult(4, false);
		Play.Click("ToTitleButton");
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(ShareLocation.Result, "でレベル4をプレイ！")]
	[InlineData(ShareLocation.Clear, "でレベル4をクリア！")]
	[InlineData(ShareLocation.Miss, "でレベル4に失敗…")]
	public void ShareFromTheResultSendsTheLevelJustPlayed(ShareLocation location, string text)
	{
		OpenResult(4, false);
		// The share location is set on the button before the click and picks which ending is
		// joined to the product name.
		Example.Scenes.Set(Play.Get<TweetButtonAssistant>("ShareButton"), "_location", location);
		Play.Click("ShareButton");
		Assert.Equal("launchTwitterWithMessage(" + PlayerSettingsValue.PRODUCT_NAME + text + ")", Play.Calls.Last());
	}
}

public class AdTests
{
	[Fact]
	public void EachScenesAdsAndPlayReportsAreSent()
	{
		Play.Start();
		Play.Click("StartButton");
		Play.Click("00001");
		// The first two recorded calls come from starting the title and are skipped.
		Assert.Equal(new[] { "updateAd(1)", "reportToFlurry(T_GAME_START)", "updateAd(3)" }, Play.Calls.Skip(2));
		Play.PlayStage(false);
		Assert.Equal(1, SingletonMonoBehaviour<GameDataManager>.Instance.LoadPlayCount());
		// The four calls after the first five cover the end of the stage: play count 1 is
		// reported, then the optional ad with that count.
		Assert.Equal(new[] { "updateAd(3)", "reportToFlurry(PLAY_COUNT:1)", "showOptionalAd(1)", "updateAd(4)" }, Play.Calls.Skip(5).Take(4));
		Play.Click("ToTitleButton");
		Assert.Equal(new[] { "showOptionalAdRank()", "updateAd(0)" }, Play.Calls.Skip(Play.Calls.Count - 2));
	}

	[Fact]
	public void NoSplashWhenComingBackFromTheStageSelect()
	{
		Play.Start();
		Play.Click("StartButton");
		Play.Click("BackButton");
		Assert.Equal(new[] { "updateAd(1)", "updateAd(0)" }, Play.Calls.Skip(2));
	}

	[Theory]
	[InlineData(10, true)]
	[InlineData(11, false)]
	[InlineData(20, true)]
	[InlineData(300, true)]
	[InlineData(4000, true)]
	[InlineData(50000, true)]
	[InlineData(110000, false)]
	public void PlayCountsAreReportedAtGrowingSteps(int playCount, bool reported)
	{
		Play.Start();
		// The stored count is one below playCount, so entering Result raises it to exactly
		// playCount.
		PlayerPrefs.SetInt("PlayCount", playCount - 1);
		SingletonMonoBehaviour<SceneManager>.Instance.MoveSceneFade("Result");
		Host.Run(0.5f);
		Assert.Equal(playCount, SingletonMonoBehaviour<GameDataManager>.Instance.LoadPlayCount());
		// Of the listed counts, 10, 20, 300, 4000 and 50000 are reported while 11 and 110000 are
		// not; the optional ad is asked for every time.
		Assert.Equal(reported, Play.Calls.Contains("reportToFlurry(PLAY_COUNT:" + playCount + ")"));
		Assert.Contains("showOptionalAd(" + playCount + ")", Play.Calls);
	}
}
