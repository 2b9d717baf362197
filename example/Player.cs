// A player's taps, drags and swipes, passed on as NGUI and the engine pass them on, and what the
// screen shows.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Example
{
	public static class Player
	{
		const int DRAG_MOVES = 10;

		static int _shownCalls;

		static IEnumerable<GameObject> All()
		{
			Scenes.Roots.RemoveAll(root => !root);
			return Scenes.Roots.ToList().SelectMany(Tree);
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform)
			{
				foreach (GameObject found in Tree(child.gameObject))
				{
					yield return found;
				}
			}
		}

		/// <summary>
		/// The active object of that name, or null.
		/// </summary>
		public static GameObject Find(string name)
		{
			return All().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>
		/// A press, a release and a click on the object, or on the empty screen when no name is given;
		/// false when there is no such object.
		/// </summary>
		public static bool Tap(string name = null)
		{
			GameObject target = name == null ? UICamera.fallThrough : Find(name);
			if (!target || !target.activeInHierarchy)
			{
				return false;
			}
			UICamera.Notify(target, "OnPress", true);
			UICamera.Notify(target, "OnPress", false);
			UICamera.Notify(target, "OnClick", null);
			return true;
		}

		/// <summary>
		/// A drag on the empty screen, spread over ten frames.
		/// </summary>
		public static void Drag(float dx, float dy)
		{
			GameObject target = UICamera.fallThrough;
			UICamera.Notify(target, "OnPress", true);
			UICamera.Notify(target, "OnDragStart", null);
			for (int i = 0; i < DRAG_MOVES; i++)
			{
				UICamera.Notify(target, "OnDrag", new Vector2(dx / DRAG_MOVES, dy / DRAG_MOVES));
				Host.RunFrame();
			}
			UICamera.Notify(target, "OnDragEnd", null);
			UICamera.Notify(target, "OnPress", false);
		}

		/// <summary>
		/// A finger put down mid-screen, moved up by dy pixels over ten frames, then lifted.
		/// </summary>
		public static void Swipe(float dy)
		{
			Vector3 position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
			Host.SetMouse(position, true);
			Host.RunFrame();
			for (int i = 0; i < DRAG_MOVES; i++)
			{
				position.y += dy / DRAG_MOVES;
				Host.SetMouse(position, true);
				Host.RunFrame();
			}
			Host.SetMouse(position, false);
			Host.RunFrame();
		}

		/// <summary>
		/// The app goes to the background and comes back.
		/// </summary>
		public static void Background()
		{
			Host.SendToAll("OnApplicationPause", true);
			Host.RunFrame();
			Host.SendToAll("OnApplicationPause", false);
		}

		public static string Show()
		{
			StringBuilder text = new StringBuilder("Scene: " + Application.loadedLevelName + "\n");
			foreach (GameObject go in All().Where(o => o.activeInHierarchy))
			{
				UILabel label = go.GetComponent<UILabel>();
				UISprite sprite = go.GetComponent<UISprite>();
				UIButton button = go.GetComponent<UIButton>();
				Rigidbody2D body = go.GetComponent<Rigidbody2D>();
				if (label && label.enabled)
				{
					text.AppendLine("Label " + go.name + ": " + label.text);
				}
				if (sprite && sprite.enabled)
				{
					text.AppendLine("Sprite " + go.name + ": " + sprite.spriteName);
				}
				if (button)
				{
					text.AppendLine("Button " + go.name + (button.isEnabled ? ": enabled" : ": disabled"));
				}
				if (body)
				{
					text.AppendLine("Body " + go.name + ": " + body.transform.position);
				}
			}
			AudioSource music = SingletonMonoBehaviour<BGMManager>.Instance.GetComponent<AudioSource>();
			text.AppendLine("Music: " + (music.isPlaying ? music.clip.name : "none"));
			foreach (string call in Host.AndroidCalls.Skip(_shownCalls))
			{
				text.AppendLine("Android call: " + call);
			}
			_shownCalls = Host.AndroidCalls.Count;
			return text.ToString();
		}
	}
}
