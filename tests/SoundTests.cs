/*
 * Checks the BGM and SE managers through the simulated audio: track changes and their fade, loop
 * and pitch settings, the size of the effect pool, delayed effects and stopping one effect.
 * Play.Music and Play.Effects read back what is playing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests
{
	static BGMManager Bgm
	{
		get { return SingletonMonoBehaviour<BGMManager>.Instance; }
	}

	static SEManager Se
	{
		get { return SingletonMonoBehaviour<SEManager>.Instance; }
	}

	[Fact]
	public void ANewTrackWaitsForTheFadeOfThePlayingOne()
	{
		Play.Start();
		Bgm.PlayBGM("BGM_InGame");
		// Half a second in, the title track is still fading out; by 0.6 s the new track plays at
		// volume 0.5.
		Host.Run(0.5f);
		Assert.Equal("BGM_Title", Play.Music);
		Host.Run(0.1f);
		Assert.Equal("BGM_InGame", Play.Music);
		Assert.Equal(0.5f, Bgm.GetComponent<AudioSource>().volume);
		Bgm.PlayBGM("BGM_Result", BGMManager.BGM_FADE_SPEED_RATE_IMMEDIATELY);
		Assert.Equal("BGM_Result", Play.Music);
		// An unknown track name leaves the current track playing.
		Bgm.PlayBGM("NoSuchTrack", BGMManager.BGM_FADE_SPEED_RATE_IMMEDIATELY);
		Assert.Equal("BGM_Result", Play.Music);
	}

	[Fact]
	public void LoopAndPitchChangesReachTheSources()
	{
		Play.Start();
		Bgm.ChangeLoop(false);
		Assert.False(Bgm.GetComponent<AudioSource>().loop);
		Se.ChangePitch(1.5f);
		AudioSource[] sources = Se.GetComponentsInChildren<AudioSource>();
		// Of the 31 sources, the first keeps pitch 1 and the other 30 take 1.5, matching the 30
		// effects the pool plays at once.
		Assert.Equal(31, sources.Length);
		Assert.Equal(1f, sources[0].pitch);
		Assert.All(sources.Skip(1), source => Assert.Equal(1.5f, source.pitch));
	}

	[Fact]
	public void EffectsBeyondThePoolAreDroppedUntilASourceIsFree()
	{
		Play.Start();
		for (int i = 0; i < 31; i++)
		{
			// The 31st call finds no free source and is dropped rather than queued.
			Se.PlaySE(i < 30 ? "SE_Fall" : "SE_Miss");
		}
		Assert.Equal(30, Play.Effects.Count);
		Assert.DoesNotContain("SE_Miss", Play.Effects);
		Host.Run(1.1f);
		Assert.Empty(Play.Effects);
		Se.PlaySE("SE_Miss", 0f, 2f);
		Host.Run(0.4f);
		Assert.Equal(new[] { "SE_Miss" }, Play.Effects);
		Host.Run(0.2f);
		Assert.Empty(Play.Effects);
	}

	[Fact]
	public void ADelayedEffectPlaysLaterUnlessMutedMeanwhile()
	{
		Play.Start();
		Se.PlaySE("SE_Clear", 0.5f);
		Host.Run(0.45f);
		Assert.Empty(Play.Effects);
		Host.Run(0.1f);
		Assert.Equal(new[] { "SE_Clear" }, Play.Effects);
		Se.PlaySE("SE_Clear", 0.5f);
		// Muting before the delay runs out means the second clip never starts.
		SingletonMonoBehaviour<SettingDataManager>.Instance.SaveIsMute(true);
		Host.Run(1f);
		Assert.Empty(Play.Effects);
	}

	[Fact]
	public void StopSEStopsOnlyThatEffect()
	{
		Play.Start();
		Se.PlaySE("SE_Fall");
		Se.PlaySE("SE_Miss");
		Se.StopSE("SE_Fall");
		Assert.Equal(new[] { "SE_Miss" }, Play.Effects);
	}
}
