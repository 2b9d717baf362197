/*
 * Builds spawners and their setters on a fresh stage and checks when strands and balloons appear,
 * where, on which layer and when they are released. Strands and balloons from the prefabs are
 * found through Play.Made, which reads Tracked.All; because StartPart clears that list, its
 * indexes count only this test's copies, in creation order. Setters on a parent object change
 * fields of the spawners under them, such as their delays and which strand is real.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

public class SpawnPartTests
{
	/// <summary>
	/// A spawner of four tips hanging down, spawning after the delay at x, y.
	/// </summary>
	public static T Spawner<T>(string name, GameObject parent, float x, float y, float delay, params object[] fields) where T : UdonSpawn
	{
		// Min and max delay are the same value, so each spawner's first strand comes after exactly
		// delay; extra fields are appended after these.
		object[] common = { "_length", 0.6f, "_angle", -90f, "_spawnDelayMin", delay, "_spawnDelayMax", delay };
		return Scenes.Add<T>(Scenes.Make(name, parent, x, y), common.Concat(fields).ToArray());
	}

	[Fact]
	public void UdonSpawnMakesOneStrandAtAListedPointOnTheGivenLayer()
	{
		Play.StartPart(() => Spawner<UdonSpawn>("Spawn", null, 0f, 3f, 0.2f,
			"_spawnPointList", new System.Collections.Generic.List<Vector2> { new Vector2(2f, 0f) }, "_isFake", true, "_layerNo", LayerNo.UDON3));
		Host.Run(0.15f);
		Assert.Empty(Play.Made<Udon>());
		Host.Run(1f);
		Udon strand = Play.Made<Udon>().Single();
		Assert.Equal("Spawn", strand.transform.parent.name);
		// The top tip lands at the listed point x = 2 on the given layer, uses the Soba material
		// as a fake strand, and has the 0.6 length as its x scale.
		Assert.Equal(2f, strand.TopTip.transform.position.x, 4);
		Assert.Equal(LayerNo.UDON3, strand.TopTip.layer);
		Assert.Equal("Soba", strand.TopTip.GetComponent<SpriteRenderer>().material.name);
		Assert.Equal(0.6f, strand.TopTip.transform.localScale.x, 4);
	}

	[Fact]
	public void ShooterFiresEndlesslyPushesItsStrandsAndMakesTheCountedShotReal()
	{
		GameObject shooters = null;
		Play.StartPart(() =>
		{
			shooters = Scenes.Make("Shooters");
			Spawner<UdonShooter>("Shooter", shooters, 0f, 3f, 0.2f, "_addForcePower", new Vector2(600f, 0f),
				"_isFake", true, "_isEndless", true, "_isMixedTrue", true, "_trueNoMin", 1, "_trueNoMax", 1);
			Spawner<UdonShooter>("Manual", shooters, 0f, 3f, 0.2f, "_isNotOwnShot", true);
		});
		Host.Run(0.5f);
		Udon[] strands = shooters.GetComponentsInChildren<Udon>();
		Assert.Equal(2, strands.Length);
		Assert.Equal(new[] { LayerNo.SOBA, LayerNo.UDON }, strands.Select(s => s.TopTip.layer));
		// A force of 600 along x gives the first strand's tip more than 5 units per second of x
		// speed.
		Assert.True(strands[0].TopTip.GetComponent<Rigidbody2D>().velocity.x > 5f);
		Host.Run(0.2f);
		// Being endless, the shooter has fired again by 0.7 s, and that third strand is on the
		// fake SOBA layer.
		Assert.Equal(LayerNo.SOBA, shooters.GetComponentsInChildren<Udon>()[2].TopTip.layer);
		Play.Find("Manual").GetComponent<UdonShooter>().Shot();
		Assert.Equal(4, shooters.GetComponentsInChildren<Udon>().Length);
	}

	[Fact]
	public void DeleteLineTellsTheEndlessSpawnHowManyAndKeepsOnlyTheLastStrand()
	{
		Play.StartPart(() =>
		{
			EndlessUdonSpawn spawn = Spawner<EndlessUdonSpawn>("Endless", null, 0f, 0f, 0.3f);
			GameObject line = Scenes.Make("DeleteLine", null, 0f, -2f);
			Scenes.Add<BoxCollider2D>(line, "isTrigger", true, "size", new Vector2(10f, 0.5f));
			Scenes.Add<DeleteUdonLine>(line, "_notDeleteNoMin", 2, "_notDeleteNoMax", 3, "_endlessUdonSpawn", spawn);
		});
		Host.Run(1f);
		// After 1 s two strands exist; by 4 s all but one have been removed, and the one kept is
		// the second copy made, Tracked.All[1].
		Assert.Equal(2, Play.Made<Udon>().Count);
		Host.Run(3f);
		Udon kept = Play.Made<Udon>().Single();
		Assert.Same(Tracked.All[1], kept.gameObject);
	}

	[Fact]
	public void BallonWeavesBetweenItsLinesAndBurstsAboveItsHeightLettingItsStrandGo()
	{
		Play.StartPart(() => Spawner<BallonUdonSpawn>("BallonSpawn", null, 0f, 0f, 0.1f, "_color", BallonColor.Purple,
			"_velocity", new Vector2(1f, 1f), "_crosscutLine", 0.5f, "_burstHeightMin", 3f, "_burstHeightMax", 3f, "_burstBorderX", 5f));
		Host.Run(0.2f);
		Ballon ballon = Play.Made<Ballon>().Single();
		Udon strand = Play.Made<Udon>().Single();
		Assert.Same(ballon.transform, strand.transform.parent);
		Assert.Equal("Purple", ballon.GetComponentInChildren<SpriteRenderer>().sprite.name);
		float maxX = 0f;
		// Frames run until the balloon lets its strand go, tracking the largest x reached on the
		// way.
		while (strand.transform.parent != null)
		{
			Host.RunFrame();
			maxX = Mathf.Max(maxX, ballon.transform.position.x);
		}
		// The largest x lies between 1.2 and 1.4, so the balloon turns back long before
		// _burstBorderX 5, and it bursts at its height of 3.
		Assert.InRange(maxX, 1.2f, 1.4f);
		Assert.Equal(3f, ballon.transform.position.y, 1);
		// The burst sprite copy is under the balloon as the strand is let go; 0.1 s later the
		// balloon is destroyed, so Unity's object check makes it false, and the strand falls.
		Assert.NotNull(ballon.transform.Find<SpriteRenderer>("PurpleBurst(Clone)"));
		Host.Run(0.1f);
		Assert.False(ballon);
		Assert.True(strand.TopTip.GetComponent<Rigidbody2D>().velocity.y < 0f);
	}

	[Fact]
	public void BallonSetterLetsExactlyOneBallonBurst()
	{
		Play.StartPart(() =>
		{
			GameObject setter = Scenes.Make("Setter");
			for (int i = 0; i < 3; i++)
			{
				Spawner<BallonUdonSpawn>("BallonSpawn" + i, setter, i * 2f, 0f, 0.1f, "_velocity", new Vector2(0f, 2f), "_burstHeightMin", 1f, "_burstHeightMax", 1f, "_burstBorderX", 10f);
			}
			Scenes.Add<BallonUdonSpawnSettter>(setter, "_isSettingBurst", true);
		});
		// Rising at 2 per second after a 0.1 s delay, each balloon would pass height 1 well within
		// 1.5 s, yet only one bursts: two balloons remain and one strand is free.
		Host.Run(1.5f);
		Assert.Equal(2, Play.Made<Ballon>().Count);
		Assert.Single(Play.Made<Udon>(), strand => strand.transform.parent == null);
	}

	[Fact]
	public void FixingSpawnHoldsItsStrandOnAHiddenBallonUntilTheFixingTime()
	{
		Play.StartPart(() =>
		{
			GameObject setter = Scenes.Make("Setter");
			for (int i = 0; i < 3; i++)
			{
				Scenes.Add<Rigidbody2D>(Spawner<FixingUdonSpwan>("Fixing" + i, setter, i * 2f, 0f, 0.1f, "_fixingTimeMin", 0.5f, "_fixingTimeMax", 0.5f).gameObject, "isKinematic", true);
			}
			Scenes.Add<FixingUdonSpwanSetter>(setter, "_isSettingSeparete", true);
		});
		// At 0.3 s each strand hangs from a balloon whose sprite is hidden; once the 0.5 s fixing
		// time has passed, exactly one strand has no parent.
		Host.Run(0.3f);
		Assert.All(Play.Made<Udon>(), strand => Assert.NotNull(strand.transform.parent.GetComponent<Ballon>()));
		Assert.All(Play.Made<Ballon>(), ballon => Assert.False(ballon.GetComponentInChildren<SpriteRenderer>().enabled));
		Host.Run(0.3f);
		Assert.Single(Play.Made<Udon>(), strand => strand.transform.parent == null);
	}

	[Fact]
	public void SpawnSetterMakesOneStrandRealAndSpacesTheSpawns()
	{
		GameObject setter = null;
		Play.StartPart(() =>
		{
			// The setter wakes before its spawners, which draw their own delays in Awake.
			setter = Scenes.Make("Setter");
			for (int i = 0; i < 3; i++)
			{
				// The 9 s delay would keep these spawners idle; the setter's _spawnSpan of 0.5
				// spaces them instead, giving one strand by 0.6 s and a second by 1.1 s.
				Spawner<UdonSpawn>("Spawn" + i, setter, i * 2f, 0f, 9f);
			}
			Scenes.Add<UdonSpawnSettter>(setter, "_isSettingFake", true, "_isSettingSpawnDelay", true, "_spawnSpan", 0.5f);
		});
		Host.Run(0.6f);
		Assert.Single(setter.GetComponentsInChildren<Udon>());
		Host.Run(0.5f);
		Assert.Equal(2, setter.GetComponentsInChildren<Udon>().Length);
		Host.Run(0.5f);
		Assert.Single(setter.GetComponentsInChildren<Udon>(), strand => strand.TopTip.layer == LayerNo.UDON);
	}

	[Fact]
	public void FlowingSetterSpacesTheSpawnsMovesTheCatchersAndHidesOne()
	{
		GameObject[] catchers = new GameObject[4];
		Play.StartPart(() =>
		{
			System.Collections.Generic.List<GameObject> bars = new System.Collections.Generic.List<GameObject>();
			for (int i = 0; i < 4; i++)
			{
				GameObject bar = Scenes.Make("Bar" + i, null, i * 3f, 0f);
				// Each bar at x = 0, 3, 6 and 9 holds a spawn 2 above and a catcher 2 below its
				// origin.
				Spawner<UdonSpawn>("Spawn", bar, 0f, 2f, 9f);
				catchers[i] = Scenes.Make("Catcher", bar, 0f, -2f);
				Scenes.Add<UdonCatcher>(catchers[i]);
				bars.Add(bar);
			}
			Scenes.Add<FlowingUdonSettter>(Scenes.Make("Setter"), "_barList", bars, "_isSettingSpawnDelay", true, "_isSettingCatcherPostion", true,
				"_catcherPostionToleranceMin", new Vector2(0.5f, 0f), "_catcherPostionToleranceMax", new Vector2(0.5f, 0f));
		});
		Host.RunFrame();
		// One frame is enough for the setter to shift the first catcher by its fixed tolerance of
		// 0.5 and hide exactly one catcher.
		Assert.Equal(0.5f, catchers[0].transform.position.x, 4);
		Assert.Equal(1, catchers.Count(catcher => !catcher.activeSelf));
		// The 9 s spawn delays give way to the setter's spacing: one strand by 0.2 s, two by 1 s.
		Host.Run(0.2f);
		Assert.Single(Play.Made<Udon>());
		Host.Run(0.8f);
		Assert.Equal(2, Play.Made<Udon>().Count);
	}

	[Fact]
	public void SnotControllerLowersBothBallonsThenSeesawsAndReleasesOneStrand()
	{
		Play.StartPart(() =>
		{
			FixingUdonSpwan left = Spawner<FixingUdonSpwan>("Left", null, -1f, 0f, 0.1f, "_isSeparate", false);
			FixingUdonSpwan right = Spawner<FixingUdonSpwan>("Right", null, 1f, 0f, 0.1f, "_isSeparate", false);
			Scenes.Add<Rigidbody2D>(left.gameObject, "isKinematic", true);
			Scenes.Add<Rigidbody2D>(right.gameObject, "isKinematic", true);
			SnotUdonController controller = Scenes.Add<SnotUdonController>(Scenes.Make("Snot"), "_leftSpwan", left, "_rightSpwan", right,
				"_moveSpeed", 2f, "_waitTime", 0.1f, "_moveDistanceFirst", 1f, "_moveDistanceMin", 0.5f, "_moveDistanceMax", 0.5f);
			Scenes.Add<SnotUdonControllerSetter>(Scenes.Make("SnotSetter"), "_snotUdonControllerList", new System.Collections.Generic.List<SnotUdonController> { controller },
				"_moveNumMin", 1, "_moveNumMax", 1);
		});
		// By 0.7 s both balloons have been lowered to the same height, about -1.15.
		Host.Run(0.7f);
		float[] heights = Play.Made<Ballon>().Select(ballon => ballon.transform.position.y).ToArray();
		Assert.All(heights, y => Assert.Equal(-1.15f, y, 2));
		// After one seesaw move of 0.5 the balloons are about 1 apart, near -1.65 and -0.65, and
		// one strand has been let go.
		Host.Run(1f);
		heights = Play.Made<Ballon>().Select(ballon => ballon.transform.position.y).OrderBy(y => y).ToArray();
		Assert.InRange(heights[0], -1.7f, -1.6f);
		Assert.InRange(heights[1], -0.7f, -0.6f);
		Assert.Single(Play.Made<Udon>(), strand => strand.transform.parent == null);
	}
}
