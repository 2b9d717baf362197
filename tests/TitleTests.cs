/*
 * Checks the title scene through the test harness, mostly by the sequence of native calls recorded
 * in Play.Calls, plus music, sound effects and PlayerPrefs-backed settings. Each test starts play
 * on the title and then clicks buttons or reloads "Title" with Application.LoadLevel. Host.Run
 * gives the reload half a second before the new scene is checked. Saved values such as the best
 * level, the mute flag and the more-apps view date must survive those reloads.
 */
using System;
using System.Globalization;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

public class TitleTests
{
	[Fact]
	public void CommonObjectStaysAloneWithItsManagersAndTheBestScoreAcrossLoads()
	{
		Play.Start();
		SingletonMonoBehaviour<GameDataManager>.Instance.UpdateHighScore(7);
		// Single() throws if there are zero or several objects with the common manager tag.
		// Running it again after the reload therefore proves the object is not duplicated.
		GameObject common = GameObject.FindGameObjectsWithTag(TagName.COMMON_MANAGER).Single();
		Application.LoadLevel("Title");
		Host.Run(0.5f);
		Assert.Same(common, GameObject.FindGameObjectsWithTag(TagName.COMMON_MANAGER).Single());
		Assert.Same(common, SingletonMonoBehaviour<SceneManager>.Instance.gameObject);
		Assert.Same(common, SingletonMonoBehaviour<AdManager>.Instance.gameObject);
		Assert.Equal("Best 7レベル", Play.Text("BestLabel"));
	}

	[Fact]
	public void TitlePlaysItsMusicShowsTheBestLevelAndUpdatesTheAd()
	{
		Play.Start();
		Assert.Equal("BGM_Title", Play.Music);
		Assert.Equal("Best 0" + StringCacheManager.LEVEL, Play.Text("BestLabel"));
		// A fresh start records exactly these two calls in this order. Later tests rely on this
		// count when they skip the first calls.
		Assert.Equal(new[] { "<init>(CommonManager)", "updateAd(0)" }, Play.Calls);
	}

	[Fact]
	public void StartButtonFadesToStageSelectAndIgnoresRequestsDuringTheFade()
	{
		Play.Start();
		Player.Tap("StartButton");
		Host.RunFrame();
		Assert.True(SingletonMonoBehaviour<SceneManager>.Instance.IsFading);
		// The second tap and the MoveSceneFade("Result") request both come while the first fade is
		// running. The test expects them to be ignored, so the scene still ends on StageSelect.
		Player.Tap("StartButton");
		SingletonMonoBehaviour<SceneManager>.Instance.MoveSceneFade("Result");
		Host.Run(0.5f);
		Assert.Equal("StageSelect", Application.loadedLevelName);
		Assert.Equal("Title", SingletonMonoBehaviour<SceneManager>.Instance.BeforeSceneName);
		Assert.Equal("updateAd(1)", Play.Calls.Last());
	}

	[Fact]
	public void SoundButtonsSaveTheSettingStopAndResumeTheMusicAndSwap()
	{
		Play.Start();
		Play.Click("MuteButton");
		Assert.True(SingletonMonoBehaviour<SettingDataManager>.Instance.LoadIsMute());
		Assert.Null(Play.Music);
		Assert.Null(Play.Find("MuteButton"));
		// While muted, clicking another button must play no effect. After unmuting, the only
		// recorded effect is the one from the Unmute click itself.
		Play.Click("RankingButton");
		Assert.Empty(Play.Effects);
		Play.Click("UnmuteButton");
		Assert.False(SingletonMonoBehaviour<SettingDataManager>.Instance.LoadIsMute());
		Assert.Equal("BGM_Title", Play.Music);
		Assert.Equal(new[] { "SE_Button" }, Play.Effects);
		Assert.NotNull(Play.Find("MuteButton"));
		Assert.Null(Play.Find("UnmuteButton"));
	}

	[Fact]
	public void MutedSettingIsKeptForTheNextTitle()
	{
		Play.Start();
		Play.Click("MuteButton");
		Application.LoadLevel("Title");
		Host.Run(0.5f);
		Assert.Null(Play.Music);
		Assert.NotNull(Play.Find("UnmuteButton"));
	}

	[Fact]
	public void HelpHidesTheAdsAndATapOnTheEmptyScreenClosesIt()
	{
		Play.Start();
		Play.Click("HelpButton");
		// The help screen is expected to send the ad code 1000 and to hide the Main object.
		Assert.Equal("updateAd(1000)", Play.Calls.Last());
		Assert.Null(Play.Find("Main"));
		Assert.NotNull(Play.Find("Help"));
		// Player.Tap() with no target must report true here, which is taken as a tap on empty
		// screen. The help screen closes after one frame.
		Assert.True(Player.Tap());
		Host.RunFrame();
		Assert.NotNull(Play.Find("Main"));
		Assert.Null(Play.Find("Help"));
		Assert.Equal("updateAd(0)", Play.Calls.Last());
	}

	[Fact]
	public void RankingOpensTheLeaderboardThenItsAd()
	{
		Play.Start();
		Play.Click("RankingButton");
		// Skip(2) drops the two start-up calls, "<init>(CommonManager)" and "updateAd(0)".
		Assert.Equal(new[] { "showLeaderBoard(0)", "showOptionalAdRank()" }, Play.Calls.Skip(2));
	}

	[Fact]
	public void MoreAppsBadgeShowsUntilViewedAndTheClickOpensThePageForTheLanguage()
	{
		Play.Start();
		Assert.NotNull(Play.Find("NewBadge"));
		Play.Click("MoreAppsButton");
		Assert.Null(Play.Find("NewBadge"));
		// With the default language, the page call ends in JPN. After switching the host to
		// English and reloading, the same button must call the USA variant.
		Assert.Equal("showNorvetroWebJPN()", Play.Calls.Last());
		Assert.True(DateTime.Now - SingletonMonoBehaviour<SettingDataManager>.Instance.LoadLastViewDateMoreApps() < TimeSpan.FromMinutes(1));
		Host.SetSystemLanguage(SystemLanguage.English);
		Application.LoadLevel("Title");
		Host.Run(0.5f);
		Assert.Null(Play.Find("NewBadge"));
		Play.Click("MoreAppsButton");
		Assert.Equal("showNorvetroWebUSA()", Play.Calls.Last());
	}

	[Theory]
	[InlineData(9, false)]
	[InlineData(10, true)]
	public void MoreAppsBadgeReturnsTenDaysAfterTheLastView(int days, bool shows)
	{
		Play.Start();
		// Writes the view date in round-trip "o" format, set one extra minute into the past. That
		// makes 9 days fall just past nine days and 10 days just past ten, and only the second
		// case must bring the badge back.
		PlayerPrefs.SetString("LastViewDateMoreApps", DateTime.Now.AddDays(-days).AddMinutes(-1).ToString("o", CultureInfo.InvariantCulture));
		Application.LoadLevel("Title");
		Host.Run(0.5f);
		Assert.Equal(shows, Play.Find("NewBadge") != null);
	}

	[Fact]
	public void WallAdButtonShowsTheWallAd()
	{
		Play.Start();
		Play.Click("WallAdButton");
		Assert.Equal("showWallAd()", Play.Calls.Last());
	}

	[Fact]
	public void ShareFromTitleSendsTheBestLevel()
	{
		Play.Start();
		SingletonMonoBehaviour<GameDataManager>.Instance.UpdateHighScore(12);
		Play.Click("ShareButton");
		Assert.Equal("launchTwitterWithMessage(" + PlayerSettingsValue.PRODUCT_NAME + "でレベル12まで到達！)", Play.Calls.Last());
	}
}
