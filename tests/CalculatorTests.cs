/*
 * Unit checks for three static helpers: aim angles, unit directions and colour distances; percent
 * chances and weighted picks from dictionaries; and random lowercase strings, each with its edge
 * cases at the ends of the range or on empty and negative input.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CalculatorTests
{
	[Fact]
	public void CommonCalculatorGivesAnglesDirectionsAndColourDistances()
	{
		Assert.Equal(90f, CommonCalculator.GetAim(new Vector2(0f, 0f), new Vector2(0f, 1f)), 4);
		// The offset from (1, 1) to the origin is (-1, -1), and the expected -135 matches
		// atan2(-1, -1) in degrees.
		Assert.Equal(-135f, CommonCalculator.GetAim(new Vector2(1f, 1f), new Vector2(0f, 0f)), 4);
		Assert.Equal(new Vector3(0.6f, 0.8f, 0f), CommonCalculator.GetDirection(Vector3.zero, new Vector3(3f, 4f, 0f)));
		// The expected 2 matches the summed absolute RGB differences (0 + 1 + 1), with the alpha
		// gap of 1 left out.
		Assert.Equal(2f, CommonCalculator.GetColorDistance(new Color(1f, 0f, 0f, 0f), Color.white), 4);
	}

	[Fact]
	public void ProbabilityIsCertainAtTheEndsAndDictionariesFallBackToTheFirstKey()
	{
		Assert.True(ProbabilityCalclator.DetectFromPercent(100));
		Assert.True(ProbabilityCalclator.DetectFromPercent(100.5f));
		Assert.False(ProbabilityCalclator.DetectFromPercent(0));
		// Only B has weight, so it must be picked; with every weight zero the first key comes
		// back, and an empty dictionary throws.
		Assert.Equal("B", ProbabilityCalclator.DetermineFromDict(new Dictionary<string, int> { { "A", 0 }, { "B", 3 }, { "C", 0 } }));
		Assert.Equal("A", ProbabilityCalclator.DetermineFromDict(new Dictionary<string, float> { { "A", 0f }, { "B", 0f } }));
		Assert.ThrowsAny<ArgumentException>(() => ProbabilityCalclator.DetermineFromDict(new Dictionary<string, float>()));
	}

	[Fact]
	public void RandomStringsAreLowercaseLettersOfTheLength()
	{
		Assert.Matches("^[a-z]{12}$", StringUtils.GenerateRandomString(12));
		Assert.Equal(string.Empty, StringUtils.GenerateRandomString(0));
		Assert.Throws<ArgumentOutOfRangeException>(() => StringUtils.GenerateRandomString(-1));
	}
}
