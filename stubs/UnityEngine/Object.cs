// Stand-in for Unity's Object: names, destruction with Unity's null rule, copies and look-ups.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string _name = string.Empty;

		/// <summary>
		/// Set once the object is really gone; from then on it compares equal to null.
		/// </summary>
		internal bool _destroyed;

		/// <summary>
		/// Set by Destroy; the object goes at the end of the frame and gets no messages until then.
		/// </summary>
		internal bool _pendingDestroy;

		public virtual string name
		{
			get { return _name; }
			set { _name = value; }
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o._destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
			{
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object other) { return other is Object ? this == (Object)other : (other == null && IsNull(this)); }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return name; }

		public static void Destroy(Object obj)
		{
			if (IsNull(obj) || obj._pendingDestroy)
			{
				return;
			}
			obj._pendingDestroy = true;
			Runtime.PendingDestroys.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			Runtime.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go)
			{
				go.transform.root.gameObject._dontDestroyOnLoad = true;
			}
		}

		public static Object Instantiate(Object original)
		{
			return Runtime.Copy(original);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Runtime.Copy(original);
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Runtime.SceneObjects.ToList())
			{
				if (!go || !go.activeInHierarchy)
				{
					continue;
				}
				Component found = go.GetComponent(type);
				if (found)
				{
					return found;
				}
			}
			return null;
		}
	}
}
