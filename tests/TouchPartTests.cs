/*
 * Builds small scenes in code with Scenes.Make and Scenes.Add and lets the host step them frame by
 * frame. TouchPartTests checks parts that react when a falling noodle strand or a tagged body
 * touches a collider. ShowPartTests checks display parts: child layout on a circle, spin and drag
 * rotation, window open and close animations, font scaling and the activity indicator. Components
 * are configured by field name and value pairs passed to Scenes.Add, and the objects the tests
 * need are captured in locals inside the StartPart callback.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

public class TouchPartTests
{
	/// <summary>
	/// A strand hanging down from x = 0, y = 2, falling at once.
	/// </summary>
	static void FallingStrand()
	{
		// Uses the spawner helper from SpawnPartTests, placed at x 0 and y 2.
		SpawnPartTests.Spawner<UdonSpawn>("Spawn", null, 0f, 2f, 0.05f);
	}

	/// <summary>
	/// Makes a 2 × 0.4 box collider centred at x 0 and the given y, so it spans from y - 0.2 to y +
	/// 0.2. It is a trigger unless isTrigger is false.
	/// </summary>
	static GameObject Area(string name, float y, bool isTrigger = true)
	{
		GameObject area = Scenes.Make(name, null, 0f, y);
		Scenes.Add<BoxCollider2D>(area, "isTrigger", isTrigger, "size", new Vector2(2f, 0.4f));
		return area;
	}

	[Fact]
	public void AvoidCatRunsItsTweenOnceWhenAStrandEntersIt()
	{
		TweenPosition tween = null;
		Play.StartPart(() =>
		{
			GameObject cat = Area("Cat", -1f);
			tween = Scenes.Add<TweenPosition>(cat, "from", new Vector3(0f, -1f, 0f), "to", new Vector3(3f, -1f, 0f), "duration", 0.5f);
			Scenes.Add<AvoidCat>(cat, "_tweenPosition", tween);
			// The ball sits inside the cat's area from the start and has gravity off, so it stays
			// there. The first check expects the tween still disabled at 0.2 s in spite of it.
			GameObject ball = Scenes.Make("Ball", Scenes.Make("Balls", null, 0f, -1f));
			Scenes.Add<Rigidbody2D>(ball, "gravityScale", 0f);
			Scenes.Add<CircleCollider2D>(ball);
			FallingStrand();
		});
		Host.Run(0.2f);
		Assert.False(tween.enabled);
		Host.Run(2f);
		// The cat must end at the tween's "to" point, x 3, after the tween has run to completion.
		Assert.Equal(3f, tween.transform.position.x, 3);
	}

	[Fact]
	public void AccelerationBarSpeedsUpNoodlesTouchingIt()
	{
		Rigidbody2D noodle = null;
		Rigidbody2D stone = null;
		Play.StartPart(() =>
		{
			// The bar is a solid box, not a trigger, so the noodle collides with it.
			Scenes.Add<AccelerationBar>(Area("Bar", 0f, false), "_accelerationRate", 1.1f);
			GameObject go = Scenes.Make("Noodle", null, -0.5f, 0f);
			go.tag = TagName.UDON;
			noodle = Scenes.Add<Rigidbody2D>(go, "gravityScale", 0f, "velocity", new Vector2(0.1f, 0f));
			Scenes.Add<CircleCollider2D>(go, "radius", 0.1f);
			stone = Scenes.Add<Rigidbody2D>(Scenes.Make("Stone", null, 0.5f, 0f), "gravityScale", 0f, "velocity", new Vector2(0.1f, 0f));
			Scenes.Add<CircleCollider2D>(stone.gameObject, "radius", 0.1f);
		});
		Host.Run(10f / 60f);
		// Ten frames at 60 fps, each multiplying the velocity by 1.1, give 0.1 × 1.1^10 ≈ 0.259.
		// The stone has no UDON tag, so it keeps 0.1.
		Assert.Equal(0.1f * Mathf.Pow(1.1f, 10f), noodle.velocity.x, 3);
		Assert.Equal(0.1f, stone.velocity.x, 4);
	}

	[Fact]
	public void SpriteEnableChangerHidesTheTipsPassingThroughAndTheirFragmentsFollow()
	{
		Play.StartPart(() =>
		{
			Scenes.Add<SpriteEnableChanger>(Area("Curtain", 0f), "_isEnabled", false);
			FallingStrand();
		});
		Host.Run(1.5f);
		SpriteRenderer[] renderers = Play.Made<Udon>().Single().GetComponentsInChildren<SpriteRenderer>();
		// After 1.5 s, the single strand is expected to have seven sprite renderers, and all of
		// them must be disabled.
		Assert.Equal(7, renderers.Length);
		Assert.All(renderers, renderer => Assert.False(renderer.enabled));
	}

	[Fact]
	public void UdonCatcherTakesTheStrandByItsHeadOnly()
	{
		GameObject catcher = null;
		Play.StartPart(() =>
		{
			catcher = Area("Catcher", -1f);
			Scenes.Add<Rigidbody2D>(catcher, "isKinematic", true);
			Scenes.Add<UdonCatcher>(catcher);
			FallingStrand();
		});
		Udon strand = null;
		// Steps one frame at a time until the strand exists and has moved away from the Spawn
		// parent, which marks the catch.
		while (strand == null || strand.transform.parent.name == "Spawn")
		{
			Host.RunFrame();
			strand = Play.Made<Udon>().SingleOrDefault();
		}
		Assert.Same(catcher.transform, strand.transform.parent);
		Assert.Equal(strand.TopTip.transform.position, catcher.transform.position);
		Assert.Same(catcher.GetComponent<Rigidbody2D>(), strand.TopTip.GetComponent<DistanceJoint2D>().connectedBody);
		// The catcher box starts centred at y -1 and spans -1.2 to -0.8. After the catch, its y is
		// expected between -0.8 and -0.55.
		Assert.InRange(catcher.transform.position.y, -0.8f, -0.55f);
	}
}

public class ShowPartTests
{
	[Fact]
	public void CircleDeployerSpreadsTheChildrenClockwiseFromTheTopInNameOrder()
	{
		GameObject circle = null;
		Play.StartPart(() =>
		{
			circle = Scenes.Make("Circle", null, 1f, 1f);
			// The children are made in the order c, a, d, b, but they must be placed by name
			// order.
			foreach (string name in new[] { "c", "a", "d", "b" })
			{
				Scenes.Make(name, circle);
			}
			Scenes.Add<CircleDeployer>(circle, "_radius", 2f);
		});
		// With the centre at (1, 1) and a radius of 2, name order a, b, c, d maps to top, right,
		// bottom, left, which is clockwise from the top.
		Assert.Equal(new Vector3(1f, 3f, 0f), Play.Find("a").transform.position);
		Assert.Equal(new Vector3(3f, 1f, 0f), Play.Find("b").transform.position);
		Assert.Equal(new Vector3(1f, -1f, 0f), Play.Find("c").transform.position);
		Assert.Equal(new Vector3(-1f, 1f, 0f), Play.Find("d").transform.position);
	}

	[Fact]
	public void ObjectRotationSpinsUntilPressedAndThenFollowsTheDrag()
	{
		Transform model = null;
		Play.StartPart(() => model = Scenes.Add<ObjectRotation>(Scenes.Make("Model")).transform);
		Host.Run(1f);
		// One second of free spin is expected to leave the y angle between 333 and 336, so the
		// model turns roughly 24 to 27 degrees in the negative direction.
		Assert.InRange(model.rotation.eulerAngles.y, 333f, 336f);
		UICamera.Notify(model.gameObject, "OnPress", true);
		float stopped = model.rotation.eulerAngles.y;
		Host.Run(1f);
		Assert.Equal(stopped, model.rotation.eulerAngles.y, 3);
		UICamera.Notify(model.gameObject, "OnDrag", new Vector2(-1f, 0f));
		Host.Run(1f);
		// A drag of -1 in x must turn the model by about +30 degrees over the next second. That
		// passes 360, so the bounds subtract 360.
		Assert.InRange(model.rotation.eulerAngles.y, stopped + 29f - 360f, stopped + 31f - 360f);
	}

	[Fact]
	public void WindowOpensAndClosesByScaleOrByAlphaAfterItsDelay()
	{
		Window scaled = null;
		Window faded = null;
		Play.StartPart(() =>
		{
			scaled = Scenes.Add<Window>(Scenes.Make("Scaled"), "AnimationType", Window.WindowAnimationType.Scale);
			scaled.gameObject.AddComponent<UIPanel>().alpha = 0f;
			faded = Scenes.Add<Window>(Scenes.Make("Faded"), "AnimationType", Window.WindowAnimationType.Fade, "_windowOpenDelayTime", 0.2f, "_windowCloseDelayTime", 0.2f);
			faded.gameObject.AddComponent<UIPanel>().alpha = 0f;
		});
		// Although the panel's alpha was set to 0, the scale-type window is expected to have alpha
		// 1 and scale zero after start.
		Assert.Equal(1f, scaled.GetComponent<UIPanel>().alpha);
		Assert.Equal(Vector3.zero, scaled.transform.localScale);
		scaled.Open();
		faded.Open();
		Assert.True(faded.IsOpen);
		// After 0.2 s the scaled window must be fully open, while the faded window is still at
		// alpha 0 because of its 0.2 s delay. It reaches alpha 1 only after another 0.2 s, and
		// closing follows the same timing.
		Host.Run(0.2f);
		Assert.Equal(Vector3.one, scaled.transform.localScale);
		Assert.Equal(0f, faded.GetComponent<UIPanel>().alpha);
		Host.Run(0.2f);
		Assert.Equal(1f, faded.GetComponent<UIPanel>().alpha);
		faded.Close();
		scaled.Close();
		Host.Run(0.2f);
		Assert.Equal(Vector3.zero, scaled.transform.localScale);
		Assert.Equal(1f, faded.GetComponent<UIPanel>().alpha);
		Host.Run(0.2f);
		Assert.Equal(0f, faded.GetComponent<UIPanel>().alpha);
		scaled.Open();
		scaled.SoonClose();
		// After Open, SoonClose must clear IsOpen at once, with no Host.Run in between.
		Assert.False(scaled.IsOpen);
	}

	[Theory]
	[InlineData(0, 2f, 2f * 12.8f / 12f)]
	[InlineData(32, 1f, 12.8f / 32f)]
	public void FontScalableKeepsTheTextSizeWhateverTheFontSize(int fontSize, float fontScale, float scale)
	{
		Transform text = null;
		Play.StartPart(() =>
		{
			text = Scenes.Make("Text").transform;
			Scenes.Add<TextMesh>(text.gameObject, "fontSize", fontSize);
			Scenes.Add<FontScalable>(text.gameObject, "fontScale", fontScale);
		});
		Host.RunFrame();
		Assert.Equal(scale, text.localScale.x, 4);
	}

	[Fact]
	public void ActivityIndicatorShowsInItsStyleUntilHidden()
	{
		ActivityIndicator indicator = null;
		Play.StartPart(() => indicator = Scenes.Add<ActivityIndicator>(Scenes.Make("Indicator"), "_androidStyle", AndroidActivityIndicatorStyle.Large));
		// Show must set the host's indicator flag, and the static Hide call must clear it.
		indicator.Show();
		Assert.True(Host.IsActivityIndicatorShown);
		ActivityIndicator.Hide();
		Assert.False(Host.IsActivityIndicatorShown);
	}
}
