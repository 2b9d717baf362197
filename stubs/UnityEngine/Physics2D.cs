// Stand-in for Unity's 2D physics: bodies move by velocity, gravity, drag and forces once a frame;
// colliders overlap as circles and boxes and report triggers and collisions. There is no collision
// response, and joints only hold their values.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints2D
	{
		FreezePositionX = 1,
		FreezePositionY = 2,
		FreezePosition = 3,
		FreezeRotation = 4,
	}

	public class Rigidbody2D : Component
	{
		const float GRAVITY = 9.81f;

		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1f;
		public float gravityScale = 1f;
		public float drag;
		public bool isKinematic;
		public RigidbodyConstraints2D constraints;
		Vector2 _force;
		Vector2? _movePosition;

		public bool freezeRotation
		{
			get { return (constraints & RigidbodyConstraints2D.FreezeRotation) != 0; }
			set { constraints = value ? constraints | RigidbodyConstraints2D.FreezeRotation : constraints & ~RigidbodyConstraints2D.FreezeRotation; }
		}

		public void AddForce(Vector2 force)
		{
			_force += force;
		}

		public void MovePosition(Vector2 position)
		{
			_movePosition = position;
		}

		void Move(float deltaTime)
		{
			if (!isKinematic)
			{
				velocity += (new Vector2(0f, -GRAVITY * gravityScale) + _force / mass) * deltaTime;
				velocity *= Mathf.Clamp01(1f - drag * deltaTime);
			}
			_force = Vector2.zero;
			if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0)
			{
				velocity.x = 0f;
			}
			if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0)
			{
				velocity.y = 0f;
			}
			Vector3 position = transform.position;
			if (_movePosition.HasValue)
			{
				position = new Vector3(_movePosition.Value.x, _movePosition.Value.y, position.z);
				_movePosition = null;
			}
			else
			{
				position += (Vector3)(velocity * deltaTime);
			}
			transform.position = position;
			if (!freezeRotation && angularVelocity != 0f)
			{
				transform.rotation = Quaternion.Euler(0f, 0f, angularVelocity * deltaTime) * transform.rotation;
			}
		}

		static readonly HashSet<KeyValuePair<Collider2D, Collider2D>> Touching = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

		/// <summary>
		/// The physics step: moves every body, then sends the overlap messages.
		/// </summary>
		internal static void Step()
		{
			// Bodies step once per frame by the frame's time here, unlike Unity, which steps
			// physics on its fixed time step.
			float deltaTime = Time.deltaTime;
			List<GameObject> objects = Runtime.SceneObjects.Where(go => go.activeInHierarchy && !go._pendingDestroy).ToList();
			foreach (Rigidbody2D body in objects.SelectMany(go => go._components.OfType<Rigidbody2D>()).ToList())
			{
				if (body)
				{
					body.Move(deltaTime);
				}
			}
			List<Collider2D> colliders = objects.SelectMany(go => go._components.OfType<Collider2D>()).Where(c => c.enabled && !c._pendingDestroy).ToList();
			List<Rigidbody2D> bodies = colliders.Select(c => c.attachedRigidbody).ToList();
			List<Collider2D.Shape> shapes = colliders.Select(c => c.Bounds()).ToList();
			HashSet<KeyValuePair<Collider2D, Collider2D>> touching = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					if ((bodies[i] == null && bodies[j] == null) || bodies[i] == bodies[j] || !Overlap(shapes[i], shapes[j]))
					{
						continue;
					}
					touching.Add(new KeyValuePair<Collider2D, Collider2D>(colliders[i], colliders[j]));
				}
			}
			foreach (KeyValuePair<Collider2D, Collider2D> pair in touching)
			{
				Collider2D a = pair.Key;
				Collider2D b = pair.Value;
				if (!a || !b || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy)
				{
					continue;
				}
				bool isNew = !Touching.Contains(pair);
				if (a.isTrigger || b.isTrigger)
				{
					// Only the enter message is sent for triggers, and neither kind gets an exit
					// message, while Unity also sends OnTriggerStay2D, OnTriggerExit2D and
					// OnCollisionExit2D.
					if (isNew)
					{
						a.gameObject.SendMessage("OnTriggerEnter2D", b, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnTriggerEnter2D", a, SendMessageOptions.DontRequireReceiver);
					}
					continue;
				}
				string message = isNew ? "OnCollisionEnter2D" : "OnCollisionStay2D";
				a.gameObject.SendMessage(message, new Collision2D(b), SendMessageOptions.DontRequireReceiver);
				b.gameObject.SendMessage(message, new Collision2D(a), SendMessageOptions.DontRequireReceiver);
			}
			Touching.Clear();
			Touching.UnionWith(touching);
		}

		static bool Overlap(Collider2D.Shape a, Collider2D.Shape b)
		{
			if (a.Radius > 0f && b.Radius > 0f)
			{
				return Vector2.Distance(a.Center, b.Center) < a.Radius + b.Radius;
			}
			if (a.Radius > 0f || b.Radius > 0f)
			{
				Collider2D.Shape circle = a.Radius > 0f ? a : b;
				Collider2D.Shape box = a.Radius > 0f ? b : a;
				float nearX = Mathf.Clamp(circle.Center.x, box.Center.x - box.Half.x, box.Center.x + box.Half.x);
				float nearY = Mathf.Clamp(circle.Center.y, box.Center.y - box.Half.y, box.Center.y + box.Half.y);
				return Vector2.Distance(circle.Center, new Vector2(nearX, nearY)) < circle.Radius;
			}
			return Mathf.Abs(a.Center.x - b.Center.x) < a.Half.x + b.Half.x && Mathf.Abs(a.Center.y - b.Center.y) < a.Half.y + b.Half.y;
		}
	}

	public abstract class Collider2D : Behaviour
	{
		internal struct Shape
		{
			public Vector2 Center;
			public float Radius;
			public Vector2 Half;
		}

		public bool isTrigger;

		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody2D body = t.GetComponent<Rigidbody2D>();
					if (body)
					{
						return body;
					}
				}
				return null;
			}
		}

		internal abstract Shape Bounds();

		/// <summary>
		/// Rotation is left out, so every box stays axis-aligned, unlike Unity, which turns a box
		/// collider with its transform.
		/// </summary>
		internal Shape Box(Vector2 center, Vector2 size)
		{
			Vector3 scale = transform.lossyScale;
			Shape shape = new Shape();
			shape.Center = (Vector2)transform.position + new Vector2(center.x * scale.x, center.y * scale.y);
			shape.Half = new Vector2(Mathf.Abs(size.x * scale.x), Mathf.Abs(size.y * scale.y)) * 0.5f;
			return shape;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override Shape Bounds()
		{
			Vector3 scale = transform.lossyScale;
			Shape shape = Box(Vector2.zero, Vector2.zero);
			shape.Radius = radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y));
			return shape;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);

		internal override Shape Bounds()
		{
			return Box(Vector2.zero, size);
		}
	}

	public class PolygonCollider2D : Collider2D
	{
		public Vector2[] points = new Vector2[0];

		/// <summary>
		/// The box round the points.
		/// </summary>
		internal override Shape Bounds()
		{
			if (points.Length == 0)
			{
				return Box(Vector2.zero, Vector2.zero);
			}
			// Unity tests the polygon's own edges; here any overlap with this box counts, so a
			// shape reaching only into an empty corner of the box still touches.
			Vector2 min = new Vector2(points.Min(p => p.x), points.Min(p => p.y));
			Vector2 max = new Vector2(points.Max(p => p.x), points.Max(p => p.y));
			return Box((min + max) * 0.5f, max - min);
		}
	}

	public class Collision2D
	{
		readonly Collider2D _collider;

		internal Collision2D(Collider2D collider)
		{
			_collider = collider;
		}

		public GameObject gameObject { get { return _collider.gameObject; } }
	}

	public struct JointAngleLimits2D
	{
		public float min;
		public float max;
	}

	public class Joint2D : Behaviour
	{
		public Rigidbody2D connectedBody;
	}

	public class AnchoredJoint2D : Joint2D
	{
		public Vector2 connectedAnchor;
	}

	public class HingeJoint2D : AnchoredJoint2D
	{
		public JointAngleLimits2D limits;
		public bool useLimits;
	}

	public class SpringJoint2D : AnchoredJoint2D
	{
		public float frequency;
	}

	public class DistanceJoint2D : AnchoredJoint2D
	{
		public bool autoConfigureDistance = true;
		public float distance;
	}
}
