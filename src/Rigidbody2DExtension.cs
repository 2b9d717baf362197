using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds a body still while the game pauses and gives its motion back on resume.
/// </summary>
public static class Rigidbody2DExtension
{
	private struct PausedState
	{
		public Vector2 Velocity;

		public float AngularVelocity;

		public bool IsKinematic;
	}

	private static readonly Dictionary<GameObject, PausedState> _pausedStateDict = new Dictionary<GameObject, PausedState>();

	public static void Pause(this Rigidbody2D rigidbody, GameObject key)
	{
		PausedState state = default(PausedState);
		state.Velocity = rigidbody.velocity;
		state.AngularVelocity = rigidbody.angularVelocity;
		state.IsKinematic = rigidbody.isKinematic;
		_pausedStateDict[key] = state;
		rigidbody.velocity = Vector2.zero;
		rigidbody.angularVelocity = 0f;
		rigidbody.isKinematic = true;
	}

	public static void Resume(this Rigidbody2D rigidbody, GameObject key)
	{
		PausedState state;
		if (!_pausedStateDict.TryGetValue(key, out state))
		{
			return;
		}
		_pausedStateDict.Remove(key);
		rigidbody.velocity = state.Velocity;
		rigidbody.angularVelocity = state.AngularVelocity;
		rigidbody.isKinematic = state.IsKinematic;
	}
}
