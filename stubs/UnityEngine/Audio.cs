// Stand-in for Unity's sound: a source plays its clip silently and, when it does not loop, stops
// by itself after the clip's length over its pitch.
using System.Linq;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		readonly float _length;

		internal AudioClip(string name, float length)
		{
			this.name = name;
			_length = length;
		}

		public float length { get { return _length; } }
	}

	public class AudioListener : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		bool _isPlaying;
		float _time;

		public bool isPlaying { get { return _isPlaying; } }

		public void Play()
		{
			_isPlaying = clip != null;
			_time = 0f;
		}

		public void Stop()
		{
			_isPlaying = false;
		}

		internal static void Step()
		{
			foreach (AudioSource source in Runtime.SceneObjects.SelectMany(go => go._components.OfType<AudioSource>()).ToList())
			{
				if (!source._isPlaying || source.loop)
				{
					continue;
				}
				source._time += Time.deltaTime;
				if (!source.clip || source._time >= source.clip.length / source.pitch)
				{
					source._isPlaying = false;
				}
			}
		}
	}
}
