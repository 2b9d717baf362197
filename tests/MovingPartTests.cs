/*
 * Drives moving stage parts through the simulated engine and checks their motion against worked
 * timings. Each test builds its objects inside Play.StartPart, which loads a fresh stage with a
 * playing GameManager, then advances time with Host.Run or Host.RunFrame and reads positions,
 * rotations and component states. Pause handling is checked by calling Play.Game.Pause and Resume
 * between runs. Objects made by the Body helper carry a Rigidbody2D with gravity off, so only the
 * part under test moves them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Example;
using UnityEngine;
using Xunit;

public class MovingPartTests
{
	/// <summary>
	/// Makes a named object at x, y with a Rigidbody2D whose gravityScale is 0; any extra
	/// name/value pairs are appended after that setting and passed to Scenes.Add as they are.
	/// </summary>
	static GameObject Body(string name, float x, float y, params object[] fields)
	{
		GameObject go = Scenes.Make(name, null, x, y);
		Scenes.Add<Rigidbody2D>(go, new object[] { "gravityScale", 0f }.Concat(fields).ToArray());
		return go;
	}

	[Fact]
	public void CupCirclesItsCentreThenTurnsOverAndStays()
	{
		Transform cup = null;
		Play.StartPart(() => cup = Scenes.Add<Cup>(Body("Cup", 0f, 0f), "_moveSpeed", 90f, "_moveTimeMin", 1f, "_moveTimeMax", 1f,
			"_centerPoint", new Vector2(0f, 0f), "_radius", 2f, "_angularVelocity", 300f).transform);
		Assert.Equal(new Vector3(0f, 2f, 0f), cup.position);
		Host.Run(0.5f);
		// The cup starts at 90 degrees, straight above the centre, and is expected at 45 after 0.5
		// s: _moveSpeed 90 taken as degrees per second, turning clockwise.
		Assert.Equal(45f, Mathf.Atan2(cup.position.y, cup.position.x) * Mathf.Rad2Deg, 0);
		Assert.Equal(2f, cup.position.magnitude, 3);
		// After the 1 s move time the cup turns over; at 300 degrees per second half a turn takes
		// 0.6 s, well inside these 2 s.
		Host.Run(2f);
		Assert.Equal(180f, cup.rotation.eulerAngles.z, 2);
		Assert.True(cup.GetComponent<Rigidbody2D>().isKinematic);
		Host.Run(1f);
		Assert.Equal(180f, cup.rotation.eulerAngles.z, 2);
	}

	[Fact]
	public void CupShufflerSwapsTheCupsLowersThemAndTurnsThemOverShowingTheirNoodles()
	{
		GameObject shuffler = null;
		Play.StartPart(() =>
		{
			shuffler = Scenes.Make("Shuffler");
			for (int i = 0; i < 3; i++)
			{
				GameObject cup = Scenes.Make("Cup" + i, shuffler, i * 2f - 2f, 0f);
				Scenes.Add<Rigidbody2D>(cup, "gravityScale", 0f);
				// The 99 s delay keeps each spawner from making a strand during the test, so the
				// child checked at the end is the Noodle object made here.
				Scenes.Make("Noodle", SpawnPartTests.Spawner<UdonSpawn>("Spawn", cup, 0f, 0f, 99f).gameObject);
			}
			Scenes.Add<CupShuffler>(shuffler, "_shuffleTime", 0.5f, "_shuffleSpan", 0.2f, "_shuffleCount", 2, "_angularVelocity", 300f, "_downHeight", 1f);
		});
		// A fixed seed whose last shuffle moves the cups.
		typeof(Random).GetField("Generator", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new System.Random(1));
		Transform[] cups = shuffler.transform.Cast<Transform>().ToArray();
		Host.Run(2.1f);
		Assert.Null(Play.Find("Noodle"));
		Host.Run(0.5f);
		float[] beforeLast = cups.Select(cup => cup.position.x).ToArray();
		// Frames run singly until the first cup dips below y = 0, when lowering begins, so the x
		// values read next are the final shuffled ones.
		while (cups[0].position.y >= 0f)
		{
			Host.RunFrame();
		}
		float[] shuffled = cups.Select(cup => cup.position.x).ToArray();
		Assert.NotEqual(beforeLast, shuffled);
		Assert.Equal(new[] { -2f, 0f, 2f }, shuffled.OrderBy(x => x));
		Host.Run(3f);
		// Three more seconds leave x unchanged while each cup reaches y = -1 (its _downHeight of 1
		// below the start) and a 180 degree turn, with every Noodle shown again.
		Assert.Equal(shuffled, cups.Select(cup => cup.position.x));
		Assert.All(cups, cup => Assert.Equal(-1f, cup.position.y, 3));
		Assert.All(cups, cup => Assert.Equal(180f, cup.rotation.eulerAngles.z, 2));
		Assert.Equal(3, shuffler.GetComponentsInChildren<UdonSpawn>().Count(spawn => spawn.transform.GetChild(0).gameObject.activeSelf));
	}

	[Fact]
	public void FryingPanSwingsBetweenItsLimitsThenStandsUp()
	{
		FryingPan pan = null;
		Play.StartPart(() =>
		{
			GameObject go = Body("Pan", 0f, 0f);
			Vector2[] points = { new Vector2(-1f, 0f), new Vector2(1f, 0.2f) };
			PolygonCollider2D moving = Scenes.Add<PolygonCollider2D>(go, "points", points);
			PolygonCollider2D stopped = Scenes.Add<PolygonCollider2D>(go, "points", points);
			pan = Scenes.Add<FryingPan>(go, "_colliderInMoving", moving, "_colliderInStoped", stopped, "_moveDistance", 1f, "_moveSpeed", 2f,
				"_dropSpeed", 180f, "_lifeTimeMin", 3f, "_lifeTimeMax", 3f);
		});
		List<float> xs = new List<float>();
		// 170 single frames are recorded so the extremes of the swing can be compared with
		// _moveDistance 1 either side of x = 0, allowing 0.1 of overshoot.
		for (int i = 0; i < 170; i++)
		{
			Host.RunFrame();
			xs.Add(pan.transform.position.x);
		}
		Assert.InRange(xs.Min(), -1.1f, -1f);
		Assert.InRange(xs.Max(), 1f, 1.1f);
		Host.Run(2f);
		Assert.Equal(0f, pan.transform.position.x, 3);
		Assert.Equal(90f, pan.transform.rotation.eulerAngles.z, 2);
		// Index 0 is the moving collider, added first, which must now be off; the stopped one must
		// be on.
		PolygonCollider2D[] colliders = pan.GetComponentsInChildren<PolygonCollider2D>();
		Assert.False(colliders[0].enabled);
		Assert.True(colliders[1].enabled);
	}

	[Fact]
	public void PulleyLetsItsPiecesFlyOffAlongTheirUpDirection()
	{
		Transform noodle = null;
		Transform tanuki = null;
		Play.StartPart(() =>
		{
			GameObject pulley = Body("Pulley", 0f, 0f);
			Scenes.Add<RotatingBody>(pulley, "_angularVelocity", 0f);
			noodle = Scenes.Make("Noodle", pulley, 1f, 0f).transform;
			// Turning the noodle by -90 degrees points its local up along +x, the direction its
			// position is later expected to grow.
			noodle.localRotation = Quaternion.Euler(0f, 0f, -90f);
			Scenes.Add<BoxCollider2D>(noodle.gameObject);
			GameObject tanukis = Scenes.Make("Tanukis", pulley);
			tanuki = Scenes.Make("Tanuki", tanukis, 0f, -1f).transform;
			Scenes.Add<BoxCollider2D>(tanuki.gameObject);
			Scenes.Add<CircleCollider2D>(tanuki.gameObject);
			Scenes.Add<Pulley>(pulley, "_tanukis", tanukis, "_lifeTimeMin", 0.5f, "_lifeTimeMax", 0.5f);
		});
		Host.Run(0.6f);
		Assert.Null(Play.Find("Pulley").GetComponent<Rigidbody2D>());
		Assert.Null(noodle.GetComponent<BoxCollider2D>());
		Assert.Null(tanuki.GetComponent<CircleCollider2D>());
		Host.Run(1f);
		// A further second is expected to carry the noodle 8 to 9 units from its start at x = 1
		// and the tanuki 7.5 to 9.5 units below its start at y = -1.
		Assert.InRange(noodle.localPosition.x, 9f, 10f);
		Assert.InRange(tanuki.localPosition.y, -10.5f, -8.5f);
	}

	[Fact]
	public void BumperShowsItsFramesInTurnWithAPauseAfterTheLast()
	{
		List<GameObject> frames = new List<GameObject>();
		Play.StartPart(() =>
		{
			GameObject bumper = Scenes.Make("Bumper");
			frames.AddRange(Enumerable.Range(0, 3).Select(i => Scenes.Make("Frame" + i, bumper)));
			Scenes.Add<Bumper>(bumper, "_bumperList", frames, "_animationTime", 0.3f, "_animationDelay", 0.6f);
		});
		int Shown() => frames.FindIndex(frame => frame.activeSelf);
		Host.Run(0.55f);
		Assert.Equal(0, Shown());
		Host.Run(0.1f);
		Assert.Equal(1, Shown());
		Host.Run(0.2f);
		Assert.Equal(2, Shown());
		Host.Run(0.2f);
		Assert.Equal(0, Shown());
		Play.Game.Pause();
		Host.Run(1f);
		Assert.Equal(0, Shown());
	}

	[Fact]
	public void RandomMoveGoesToItsPointWaitsAndReportsEachMove()
	{
		int moves = 0;
		Transform mover = null;
		// With min and max both (2, -1) the random target is fixed, and the expected end (3, 0) is
		// the start (1, 1) plus that offset.
		Play.StartPart(() => mover = Scenes.Add<RandomMove>(Scenes.Make("Mover", null, 1f, 1f), "_moveTime", 0.5f, "_waitTime", 1f,
			"_moveBorderMin", new Vector2(2f, -1f), "_moveBorderMax", new Vector2(2f, -1f), "_onMoveEnd", new EventDelegate(() => moves++)).transform);
		Host.Run(0.25f);
		Assert.InRange(mover.position.x, 1.9f, 2.2f);
		Host.Run(0.3f);
		Assert.Equal(new Vector3(3f, 0f, 0f), mover.position);
		Assert.Equal(1, moves);
		// At 1.45 s the 1 s wait after the first move has not run out, so no second move has
		// ended.
		Host.Run(0.9f);
		Assert.Equal(1, moves);
	}

	[Fact]
	public void RandomEnableShowsTheObjectOrItsPair()
	{
		Play.StartPart(() =>
		{
			// An _enablePer of 100 or 0 makes the random choice certain: the object is kept in the
			// first case and its pair in the second.
			Scenes.Add<RandomEnable>(Scenes.Make("Always"), "_enablePer", 100f, "_pair", Scenes.Make("AlwaysPair"));
			Scenes.Add<RandomEnable>(Scenes.Make("Never"), "_enablePer", 0f, "_pair", Scenes.Make("NeverPair"));
		});
		Assert.NotNull(Play.Find("Always"));
		Assert.Null(Play.Find("AlwaysPair"));
		Assert.Null(Play.Find("Never"));
		Assert.NotNull(Play.Find("NeverPair"));
	}

	[Fact]
	public void RotatingBodyTurnsOnlyWhileNotPaused()
	{
		Transform wheel = null;
		Play.StartPart(() => wheel = Scenes.Add<RotatingBody>(Body("Wheel", 0f, 0f), "_angularVelocity", 90f).transform);
		Host.Run(1f);
		Assert.InRange(wheel.rotation.eulerAngles.z, 89f, 93f);
		Play.Game.Pause();
		// One frame after Pause lets the pause settle before the angle is read, so the paused
		// second starts from a fixed value.
		Host.RunFrame();
		float turned = wheel.rotation.eulerAngles.z;
		Host.Run(1f);
		Assert.Equal(turned, wheel.rotation.eulerAngles.z, 2);
		Play.Game.Resume();
		Host.Run(0.5f);
		Assert.InRange(wheel.rotation.eulerAngles.z, turned + 43f, turned + 46f);
	}

	[Fact]
	public void SolidifiedPiecesHangUntilReleasedAsAStrand()
	{
		GameObject pieces = null;
		Play.StartPart(() =>
		{
			pieces = Scenes.Make("Pieces");
			Scenes.Add<Rigidbody2D>(Scenes.Make("Piece", pieces));
			Scenes.Add<SolidifyUdon>(pieces, "_solidifyTimeMin", 0.5f, "_solidifyTimeMax", 0.5f);
		});
		Host.Run(0.4f);
		Assert.True(pieces.GetComponentInChildren<Rigidbody2D>().isKinematic);
		Assert.Null(pieces.GetComponent<Udon>());
		Host.Run(0.2f);
		Assert.False(pieces.GetComponentInChildren<Rigidbody2D>().isKinematic);
		Assert.NotNull(pieces.GetComponent<Udon>());
	}

	[Fact]
	public void DelayEnableCountsOnlyWhilePlaying()
	{
		UISprite sprite = null;
		Play.StartPart(() =>
		{
			sprite = Scenes.Add<UISprite>(Scenes.Make("Sign"));
			Scenes.Add<DelayEnable>(Scenes.Make("Delay"), "_delay", 0.5f, "_targetList", new List<Behaviour> { sprite }, "_targetObjectList", new List<GameObject> { Scenes.Make("Arrow") });
		});
		// Pausing at once makes the whole 1 s run count for nothing; only the 0.55 s after Resume
		// passes the 0.5 s delay.
		Play.Game.Pause();
		Host.Run(1f);
		Assert.False(sprite.enabled);
		Assert.Null(Play.Find("Arrow"));
		Play.Game.Resume();
		Host.Run(0.55f);
		Assert.True(sprite.enabled);
		Assert.NotNull(Play.Find("Arrow"));
	}

	[Fact]
	public void DelayDestroyCountsItsLifeOnlyWhileNotPaused()
	{
		// 0.3 s before the pause plus 0.3 s after it gives 0.6 s, past the 0.5 s life time, while
		// neither part alone is enough.
		Play.StartPart(() => Scenes.Add<DelayDestroy>(Scenes.Make("Smoke"), "_lifeTimeMin", 0.5f, "_lifeTimeMax", 0.5f));
		Host.Run(0.3f);
		Play.Game.Pause();
		Host.Run(1f);
		Assert.NotNull(Play.Find("Smoke"));
		Play.Game.Resume();
		Host.Run(0.3f);
		Assert.Null(Play.Find("Smoke"));
	}

	[Fact]
	public void PauseSetterStopsItsTargetsAndBodiesUntilResume()
	{
		Rigidbody2D body = null;
		RotatingBody wheel = null;
		Play.StartPart(() =>
		{
			body = Body("Block", 0f, 0f, "velocity", new Vector2(1f, 0f)).GetComponent<Rigidbody2D>();
			wheel = Scenes.Add<RotatingBody>(Body("Wheel", 0f, 0f));
			Scenes.Add<PauseSetter>(Scenes.Make("PauseSetter"), "_targetList", new List<MonoBehaviour> { wheel }, "_targetRigidbody2DList", new List<Rigidbody2D> { body });
		});
		Host.RunFrame();
		Play.Game.Pause();
		Assert.False(wheel.enabled);
		Assert.Equal(Vector2.zero, body.velocity);
		Play.Game.Resume();
		Assert.True(wheel.enabled);
		Assert.Equal(new Vector2(1f, 0f), body.velocity);
	}

	[Fact]
	public void MigrationBallonDriftsSlowlyAndStopsNoodlesTouchingIt()
	{
		Rigidbody2D ballon = null;
		Rigidbody2D tip = null;
		Play.StartPart(() =>
		{
			GameObject go = Body("Migration", 0f, 0f);
			Scenes.Add<CircleCollider2D>(go);
			ballon = go.GetComponent<Rigidbody2D>();
			Scenes.Add<MigrationBallon>(go);
			// The noodle starts 0.5 right of the balloon's centre, within reach of its circle
			// collider, tagged as udon and rising at 2 units per second.
			GameObject noodle = Body("Noodle", 0.5f, 0f, "velocity", new Vector2(0f, 2f));
			noodle.tag = TagName.UDON;
			Scenes.Add<CircleCollider2D>(noodle, "radius", 0.2f);
			tip = noodle.GetComponent<Rigidbody2D>();
		});
		Assert.InRange(ballon.velocity.x, -0.1f, 0.1f);
		Assert.InRange(ballon.velocity.y, -0.1f, 0.1f);
		Host.Run(0.1f);
		// After 0.1 s the touching noodle has had its velocity set to zero.
		Assert.Equal(Vector2.zero, tip.velocity);
	}
}
