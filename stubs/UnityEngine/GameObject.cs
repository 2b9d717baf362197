// Stand-in for Unity's GameObject: components, activity, tags, layers and messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver,
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _activeSelf = true;
		internal bool _isAsset;
		internal bool _dontDestroyOnLoad;
		readonly Transform _transform;

		public string tag = "Untagged";

		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			Attach(_transform);
			_isAsset = Runtime.BuildingAsset;
			if (!_isAsset)
			{
				Runtime.SceneObjects.Add(this);
			}
		}

		public Transform transform { get { return _transform; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return _activeSelf; } }

		public bool activeInHierarchy
		{
			get { return _activeSelf && (_transform._parent == null || _transform._parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (_activeSelf == value)
			{
				return;
			}
			_activeSelf = value;
			Runtime.AwakeTree(this);
		}

		internal void Attach(Component component)
		{
			component._gameObject = this;
			_components.Add(component);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			Runtime.FillEmptySerializedFields(component);
			Attach(component);
			if (component is MonoBehaviour)
			{
				Runtime.AwakeComponent((MonoBehaviour)component);
			}
			return component;
		}

		public Component GetComponent(Type type)
		{
			return _components.FirstOrDefault(c => c && type.IsInstanceOfType(c));
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found)
		{
			if (!go.activeInHierarchy)
			{
				return;
			}
			found.AddRange(go._components.Where(c => c && c is T).Cast<T>());
			foreach (Transform child in go.transform)
			{
				Collect(child.gameObject, found);
			}
		}

		/// <summary>
		/// Calls the named method on every behaviour of an active object, disabled ones too, with the
		/// argument or with none.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy || _pendingDestroy)
			{
				return;
			}
			foreach (MonoBehaviour behaviour in _components.OfType<MonoBehaviour>().ToList())
			{
				if (Runtime.IsLive(behaviour))
				{
					// The options argument is ignored here, since true goes to Invoke either way,
					// whereas Unity logs an error when RequireReceiver finds no method.
					Runtime.Invoke(behaviour, methodName, value, true);
				}
			}
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here, whereas Unity throws.
			return Runtime.SceneObjects.Where(go => go && go.activeInHierarchy && go.tag == tag).ToArray();
		}
	}
}
