/*
 * Scenario tests that drive the whole game through the Play, Player and Host helpers: opening a
 * stage, dismissing its help, dragging the cylinder, clearing or missing a stage, the stage
 * without a line, pausing with its ad calls, and going to the background. Each test begins with
 * Play.Start, directly or through OpenStage, and moves simulated time with Host.Run or
 * Host.RunFrame. It then checks scene names, singleton state, label texts and the recorded sound
 * effects and outside calls.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Seeds a high score of 40, sets the stage number and asks for the help, then fades to the
	/// Game scene and runs half a second so the scene is up before the test looks at it.
	/// </summary>
	static void OpenStage(int stageNo)
	{
		Play.Start();
		SingletonMonoBehaviour<GameDataManager>.Instance.UpdateHighScore(40);
		SingletonMonoBehaviour<CacheManager>.Instance.StageNo = stageNo;
		SingletonMonoBehaviour<CacheManager>.Instance.NeetToShowHelp = true;
		SingletonMonoBehaviour<SceneManager>.Instance.MoveSceneFade("Game");
		Host.Run(0.5f);
	}

	/// <summary>
	/// Dismisses the help and waits 1.1 s; the first test shows play has begun and the strand
	/// exists after this, while two seconds with the help still up spawn nothing.
	/// </summary>
	static void StartPlaying()
	{
		Player.Tap("Help");
		Host.Run(1.1f);
	}

	[Fact]
	public void AStageShowsItsLevelWaitsForTheHelpAndSpawnsAStrandOfTipsSpacedByTheirRadius()
	{
		OpenStage(7);
		Assert.Equal("レベル 07", Play.Text("LevelLabel"));
		Assert.False(SingletonMonoBehaviour<GameManager>.Instance.IsPlayingGame);
		Host.Run(2f);
		Assert.Null(Play.Find("UdonSpawn"));
		StartPlaying();
		Assert.Null(Play.Find("Help"));
		Assert.True(SingletonMonoBehaviour<GameManager>.Instance.IsPlayingGame);
		Udon strand = Play.Strand;
		Rigidbody2D[] tips = strand.GetComponentsInChildren<Rigidbody2D>();
		Assert.Equal(11, tips.Length);
		Assert.Same(strand.TopTip, tips[0].gameObject);
		// The top tip comes first and the next one sits 0.15 below it.
		Assert.Equal(0.15f, tips[0].transform.position.y - tips[1].transform.position.y, 4);
		Assert.All(tips, tip => Assert.Equal(LayerNo.UDON, tip.gameObject.layer));
		Assert.True(tips[0].velocity.y < 0f);
	}

	[Fact]
	public void DragMovesTheCylinderSidewaysAndWithinItsBand()
	{
		OpenStage(1);
		StartPlaying();
		Transform cylinder = Play.Find("UdonCylinder").transform;
		// A drag of 80 along x moves the cylinder to about 1; the huge upward and downward drags
		// then pin it to the ends of its band, -2.5 at the top and -4 at the bottom.
		Player.Drag(80f, 0f);
		Host.Run(0.5f);
		Assert.InRange(cylinder.position.x, 0.9f, 1.1f);
		Player.Drag(0f, 2000f);
		Host.Run(0.5f);
		Assert.Equal(-2.5f, cylinder.position.y, 3);
		Player.Drag(0f, -4000f);
		Host.Run(0.5f);
		Assert.Equal(-4f, cylinder.position.y, 3);
	}

	[Fact]
	public void TipsInTheGoalClearTheStageAndSaveTheBest()
	{
		Play.Start();
		Play.Click("StartButton");
		Play.Click("00001");
		Play.PlayStage(true);
		Assert.Equal("Result", Application.loadedLevelName);
		Assert.True(SingletonMonoBehaviour<CacheManager>.Instance.IsClear);
		Assert.Equal(1, SingletonMonoBehaviour<GameDataManager>.Instance.LoadHighScore());
		Assert.Equal("ending_clear", Play.Get<UISprite>("ResultSprite").spriteName);
	}

	[Fact]
	public void TheLastTipInTheGoalPlaysSuccessThenClearAndShowsTheConfetti()
	{
		OpenStage(1);
		Player.Tap("Help");
		Host.Run(1.2f);
		Transform cylinder = Play.Find("UdonCylinder").transform;
		// Putting the cylinder under the top tip's x lets the strand fall into it; the loop then
		// steps single frames until play stops, so the checks see the first frame after the end.
		cylinder.position = new Vector3(Play.Strand.TopTip.transform.position.x, cylinder.position.y, 0f);
		while (SingletonMonoBehaviour<GameManager>.Instance.IsPlayingGame)
		{
			Host.RunFrame();
		}
		Assert.Equal(new[] { "SE_Success" }, Play.Effects);
		Assert.InRange(Play.Strand.TopTip.transform.position.y, -2.8f, -2f);
		Assert.NotNull(Play.Find("Confetti"));
		// After 0.51 s the clear sound has played; 2.91 s after play ends the scene is still Game,
		// and by 3.31 s it is Result.
		Host.Run(0.51f);
		Assert.Contains("SE_Clear", Play.Effects);
		Host.Run(2.4f);
		Assert.Equal("Game", Application.loadedLevelName);
		Host.Run(0.4f);
		Assert.Equal("Result", Application.loadedLevelName);
	}

	[Fact]
	public void ATipOnTheLineMissesTheStage()
	{
		OpenStage(3);
		Play.PlayStage(false);
		Assert.Equal("Result", Application.loadedLevelName);
		Assert.False(SingletonMonoBehaviour<CacheManager>.Instance.IsClear);
		Assert.Equal("ending_gameover", Play.Get<UISprite>("ResultSprite").spriteName);
	}

	[Fact]
	public void StageFortyPlaysWithoutTheLine()
	{
		OpenStage(39);
		Assert.NotNull(Play.Find("GameOverLine"));
		// Stage 39 still has the game-over line and stage 40 does not, so PlayStage(false) leaves
		// the game running in the Game scene instead of ending it.
		OpenStage(40);
		Assert.Null(Play.Find("GameOverLine"));
		Play.PlayStage(false);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.True(SingletonMonoBehaviour<GameManager>.Instance.IsPlayingGame);
	}

	[Fact]
	public void PauseHoldsTheStrandAndShowsThePauseAdUntilResume()
	{
		OpenStage(1);
		StartPlaying();
		Rigidbody2D tip = Play.Strand.TopTip.GetComponent<Rigidbody2D>();
		Vector2 velocity = tip.velocity;
		Play.Click("PauseButton");
		Assert.NotNull(Play.Find("PausePanel"));
		// Pausing records updateAd(10000) and resuming records updateAd(3); a second of paused
		// time leaves the tip where it was, and after resuming the tip has its falling velocity
		// back and is no longer kinematic.
		Assert.Equal("updateAd(10000)", Play.Calls.Last());
		Vector3 held = tip.transform.position;
		Host.Run(1f);
		Assert.Equal(held, tip.transform.position);
		Assert.False(Play.Get<UIButton>("PauseButton").isEnabled);
		Player.Tap("ResumeButton");
		Assert.Null(Play.Find("PausePanel"));
		Assert.Equal("updateAd(3)", Play.Calls.Last());
		Assert.True(velocity.y < 0f);
		Assert.Equal(velocity, tip.velocity);
		Assert.False(tip.isKinematic);
	}

	[Fact]
	public void ToTitleFromPauseClosesThePauseAd()
	{
		OpenStage(1);
		StartPlaying();
		Play.Click("PauseButton");
		Play.Click("ToTitleButton");
		Assert.Equal("Title", Application.loadedLevelName);
		// The last four recorded calls must be exactly these, in this order: the pause's
		// updateAd(10000), then updateAd(3), showOptionalAdRank() and updateAd(0) on the way to
		// the title.
		Assert.Equal(new[] { "updateAd(10000)", "updateAd(3)", "showOptionalAdRank()", "updateAd(0)" }, Play.Calls.Skip(Play.Calls.Count - 4));
	}

	[Fact]
	public void GoingToTheBackgroundPausesOnlyDuringPlay()
	{
		OpenStage(1);
		// Going to the background before the help is dismissed opens no pause panel; once play has
		// started it opens one and stops play.
		Player.Background();
		Assert.Null(Play.Find("PausePanel"));
		StartPlaying();
		Player.Background();
		Assert.NotNull(Play.Find("PausePanel"));
		Assert.False(SingletonMonoBehaviour<GameManager>.Instance.IsPlayingGame);
	}
}
