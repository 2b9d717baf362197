// Stand-in for the engine's player loop: scenes, assets, messages by name, frames, coroutines,
// destruction and copies. The host drives it through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Runtime
	{
		internal sealed class Scene
		{
			public int Index;
			public Action Build;
		}

		internal static readonly List<GameObject> SceneObjects = new List<GameObject>();
		internal static readonly List<Object> PendingDestroys = new List<Object>();
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		internal static readonly Dictionary<string, Scene> Scenes = new Dictionary<string, Scene>();
		internal static readonly Dictionary<string, Func<Object>> AssetBuilders = new Dictionary<string, Func<Object>>();
		internal static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
		internal static readonly List<KeyValuePair<string, bool>> PendingLoads = new List<KeyValuePair<string, bool>>();
		static readonly Dictionary<string, MethodInfo> MethodCache = new Dictionary<string, MethodInfo>();

		internal static bool BuildingAsset;
		internal static bool BuildingScene;
		internal static bool HasLoaded;
		internal static int FrameCount;
		internal static int LoadedLevel;
		internal static string LoadedLevelName = string.Empty;

		internal static void Reset()
		{
			foreach (GameObject go in SceneObjects.ToList())
			{
				if (go && go.transform.parent == null)
				{
					DestroyNow(go);
				}
			}
			SceneObjects.Clear();
			PendingDestroys.Clear();
			Coroutines.Clear();
			Scenes.Clear();
			AssetBuilders.Clear();
			Assets.Clear();
			PendingLoads.Clear();
			BuildingAsset = false;
			BuildingScene = false;
			HasLoaded = false;
			FrameCount = 0;
			LoadedLevel = 0;
			LoadedLevelName = string.Empty;
		}

		internal static bool IsLive(Component component)
		{
			return component && !component._pendingDestroy && !component.gameObject._pendingDestroy;
		}

		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool isEngineType = t.Assembly == typeof(Object).Assembly;
					if (isEngineType || ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsNotSerialized && !field.IsInitOnly))
					{
						yield return field;
					}
				}
			}
		}

		/// <summary>
		/// As the loader does: null lists and serializable classes become empty ones.
		/// </summary>
		internal static void FillEmptySerializedFields(Component component)
		{
			foreach (FieldInfo field in SerializedFields(component.GetType()))
			{
				Type type = field.FieldType;
				bool isList = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
				bool isSerializableClass = type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(type) && type != typeof(string);
				if (field.GetValue(component) == null && (isList || isSerializableClass))
				{
					field.SetValue(component, Activator.CreateInstance(type, true));
				}
			}
		}

		static bool CanAwake(GameObject go)
		{
			return !BuildingScene && !go._isAsset && go && go.activeInHierarchy;
		}

		internal static void AwakeComponent(MonoBehaviour behaviour)
		{
			if (behaviour._awoken || !CanAwake(behaviour.gameObject) || !behaviour)
			{
				return;
			}
			behaviour._awoken = true;
			Invoke(behaviour, "Awake", null, false);
		}

		internal static void AwakeObject(GameObject go)
		{
			foreach (MonoBehaviour behaviour in go._components.OfType<MonoBehaviour>().ToList())
			{
				AwakeComponent(behaviour);
			}
		}

		internal static void AwakeTree(GameObject go)
		{
			if (!CanAwake(go))
			{
				return;
			}
			AwakeObject(go);
			foreach (Transform child in go.transform)
			{
				AwakeTree(child.gameObject);
			}
		}

		static MethodInfo FindMethod(Type type, string name, bool hasArgument)
		{
			string key = type.FullName + "." + name + (hasArgument ? "(1)" : "()");
			MethodInfo found;
			if (MethodCache.TryGetValue(key, out found))
			{
				return found;
			}
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				MethodInfo[] methods = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name).ToArray();
				found = methods.FirstOrDefault(m => m.GetParameters().Length == (hasArgument ? 1 : 0))
					?? methods.FirstOrDefault(m => m.GetParameters().Length == 0);
			}
			MethodCache[key] = found;
			return found;
		}

		/// <summary>
		/// Calls a message by name; an exception is printed and the frame goes on, as in the engine.
		/// </summary>
		internal static void Invoke(MonoBehaviour behaviour, string name, object argument, bool hasArgument)
		{
			MethodInfo method = FindMethod(behaviour.GetType(), name, hasArgument);
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(behaviour, method.GetParameters().Length == 1 ? new[] { argument } : null);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("Exception in " + behaviour.GetType().Name + "." + name + ": " + e.InnerException);
			}
		}

		static void SendToBehaviours(string name, Func<MonoBehaviour, bool> filter)
		{
			foreach (GameObject go in SceneObjects.ToList())
			{
				foreach (MonoBehaviour behaviour in go._components.OfType<MonoBehaviour>().ToList())
				{
					if (IsLive(behaviour) && go.activeInHierarchy && behaviour.enabled && filter(behaviour))
					{
						Invoke(behaviour, name, null, false);
					}
				}
			}
		}

		internal static void SendToAll(string name, object argument)
		{
			foreach (GameObject go in SceneObjects.ToList())
			{
				if (go)
				{
					go.SendMessage(name, argument, SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj)
			{
				return;
			}
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform)
				{
					DestroyNow(child.gameObject);
				}
				foreach (Component component in go._components)
				{
					component._destroyed = true;
				}
				if (go.transform._parent != null)
				{
					go.transform._parent._children.Remove(go.transform);
				}
				SceneObjects.Remove(go);
			}
			Component removed = obj as Component;
			if (removed != null)
			{
				removed.gameObject._components.Remove(removed);
			}
			obj._destroyed = true;
		}

		internal static void Load(string name, bool additive)
		{
			Scene scene;
			if (!Scenes.TryGetValue(name, out scene))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded");
				return;
			}
			if (!additive)
			{
				foreach (GameObject go in SceneObjects.Where(o => o.transform.parent == null && !o._dontDestroyOnLoad).ToList())
				{
					DestroyNow(go);
				}
				LoadedLevel = scene.Index;
				LoadedLevelName = name;
			}
			int first = SceneObjects.Count;
			BuildingScene = true;
			try
			{
				scene.Build();
			}
			finally
			{
				BuildingScene = false;
			}
			foreach (GameObject go in SceneObjects.Skip(first).ToList())
			{
				if (CanAwake(go))
				{
					AwakeObject(go);
				}
			}
			if (!additive && HasLoaded)
			{
				SendToAll("OnLevelWasLoaded", scene.Index);
			}
			HasLoaded |= !additive;
		}

		internal static Object LoadAsset(string path)
		{
			Object asset;
			Func<Object> build;
			if (!Assets.TryGetValue(path, out asset) && AssetBuilders.TryGetValue(path, out build))
			{
				BuildingAsset = true;
				try
				{
					asset = build();
				}
				finally
				{
					BuildingAsset = false;
				}
				Assets[path] = asset;
			}
			return asset;
		}

		internal static Object Copy(Object original)
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
			{
				Component from = pair.Key as Component;
				if (from == null || from is Transform)
				{
					continue;
				}
				Component to = (Component)pair.Value;
				foreach (FieldInfo field in SerializedFields(from.GetType()))
				{
					field.SetValue(to, Remap(field.GetValue(from), map));
				}
				if (from is Behaviour)
				{
					((Behaviour)to).enabled = ((Behaviour)from).enabled;
				}
			}
			AwakeTree(copy);
			return component != null ? map[component] : copy;
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy._activeSelf = source._activeSelf;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source._components.Where(c => !(c is Transform)))
			{
				Component made = (Component)Activator.CreateInstance(component.GetType(), true);
				copy.Attach(made);
				map[component] = made;
			}
			foreach (Transform child in source.transform)
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform._parent = copy.transform;
				copy.transform._children.Add(childCopy.transform);
			}
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object obj = value as Object;
			Object mapped;
			if (obj != null)
			{
				return map.TryGetValue(obj, out mapped) ? mapped : obj;
			}
			IList list = value as IList;
			// Only generic lists are rebuilt with their references remapped; an array goes to the
			// copy as the same instance, unlike Unity's Instantiate, which gives the copy its own
			// array and points its references into the clone.
			if (list != null && value.GetType().IsGenericType)
			{
				IList newList = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
				{
					newList.Add(Remap(item, map));
				}
				return newList;
			}
			return value;
		}

		/// <summary>
		/// One frame: loads, Starts, FixedUpdate and physics, Update, coroutines, LateUpdate, OnGUI,
		/// sound, then the deferred destroys.
		/// </summary>
		internal static void Frame()
		{
			FrameCount++;
			while (PendingLoads.Count > 0)
			{
				KeyValuePair<string, bool> load = PendingLoads[0];
				PendingLoads.RemoveAt(0);
				Load(load.Key, load.Value);
			}
			Input.BeginFrame();
			SendToBehaviours("Start", b => b._awoken && !b._started && (b._started = true));
			// FixedUpdate and the physics step run exactly once per frame here, whatever the
			// frame's length, unlike Unity, which runs them on a fixed timestep and so may run
			// them zero, one or several times in a frame.
			SendToBehaviours("FixedUpdate", b => b._started);
			Rigidbody2D.Step();
			SendToBehaviours("Update", b => b._started);
			foreach (Coroutine coroutine in Coroutines.ToList())
			{
				if (coroutine.StartFrame == FrameCount)
				{
					continue;
				}
				if (!IsLive(coroutine.Owner) || !coroutine.Owner.gameObject.activeInHierarchy)
				{
					Coroutines.Remove(coroutine);
					continue;
				}
				coroutine.Wait -= Time.deltaTime;
				if (coroutine.Wait > 0f)
				{
					continue;
				}
				if (!coroutine.MoveNext())
				{
					Coroutines.Remove(coroutine);
				}
			}
			SendToBehaviours("LateUpdate", b => b._started);
			// OnGUI is called once per frame with no event behind it, unlike Unity, which calls it
			// once for each GUI event, often several times in a frame.
			SendToBehaviours("OnGUI", b => b._started);
			AudioSource.Step();
			foreach (Object obj in PendingDestroys.ToList())
			{
				DestroyNow(obj);
			}
			PendingDestroys.Clear();
		}
	}
}
