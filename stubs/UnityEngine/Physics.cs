// Stand-in for the Unity engine: rigid bodies, box colliders, contacts, ray casts, the navmesh
// agent and the camera's ray, done plainly: axis-aligned boxes, no rotation of bodies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezeRotation = 112
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool freezeRotation;
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
		public float mass = 1;

		/// <summary>A force applied over one 0.02 s step.</summary>
		public void AddForce(Vector3 force) => velocity += force / mass * 0.02f;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	/// <summary>A box that stays aligned with the world's axes.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 middle => transform.position + transform.rotation * center;
	}

	public class Collision
	{
		public Collider collider;

		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		const float touch = 0.01f;
		static HashSet<(BoxCollider a, BoxCollider b, bool trigger)> contacts = new HashSet<(BoxCollider, BoxCollider, bool)>();

		/// <summary>How far the two boxes overlap on each axis; below zero they are apart.</summary>
		static Vector3 overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 d = a.middle - b.middle, o = (a.size + b.size) / 2;
			return new Vector3(o.x - Math.Abs(d.x), o.y - Math.Abs(d.y), o.z - Math.Abs(d.z));
		}

		/// <summary>
		/// Moves the bodies, then sends OnTriggerEnter or OnCollisionEnter for each new contact,
		/// pushes solid bodies apart, and sends OnTriggerExit when a trigger contact ends. A contact
		/// whose collider turns from trigger to solid, or back, is a new contact.
		/// </summary>
		internal static void step(float dt)
		{
			foreach (Rigidbody body in Engine.all<Rigidbody>())
			{
				if (body.useGravity) body.velocity.y -= 9.81f * dt;
				body.transform.position += body.velocity * dt;
			}
			foreach (NavMeshAgent agent in Engine.all<NavMeshAgent>()) agent.move(dt);
			List<BoxCollider> boxes = Engine.all<BoxCollider>().Where(c => c.enabled).ToList();
			var found = new HashSet<(BoxCollider, BoxCollider, bool)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					Rigidbody ra = a.GetComponent<Rigidbody>(), rb = b.GetComponent<Rigidbody>();
					Vector3 o = overlap(a, b);
					if (a.gameObject == b.gameObject || ra == null && rb == null || Math.Min(o.x, Math.Min(o.y, o.z)) < -touch) continue;
					var key = (a, b, trigger: a.isTrigger || b.isTrigger);
					if (!key.trigger) separate(a, b, ra != null && (rb == null || a.middle.y > b.middle.y) ? ra : rb, o);
					found.Add(key);
					if (contacts.Contains(key)) continue;
					if (key.trigger)
					{
						Engine.sendAll(a.gameObject, "OnTriggerEnter", b);
						Engine.sendAll(b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						Engine.sendAll(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
						Engine.sendAll(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
					}
				}
			foreach (var (a, b, trigger) in contacts.Where(k => k.trigger && !found.Contains(k) && k.a != null && k.b != null))
			{
				Engine.sendAll(a.gameObject, "OnTriggerExit", b);
				Engine.sendAll(b.gameObject, "OnTriggerExit", a);
			}
			contacts = found;
		}

		/// <summary>Pushes the moving body out along the axis of least overlap and stops it on that axis.</summary>
		static void separate(BoxCollider a, BoxCollider b, Rigidbody mover, Vector3 o)
		{
			int axis = o.x < o.y ? (o.x < o.z ? 0 : 2) : (o.y < o.z ? 1 : 2);
			if (o[axis] <= 0) return;
			bool moverIsA = mover.gameObject == a.gameObject;
			Vector3 push = Vector3.zero;
			push[axis] = (moverIsA ? a : b).middle[axis] >= (moverIsA ? b : a).middle[axis] ? o[axis] : -o[axis];
			mover.transform.position += push;
			mover.velocity[axis] = 0;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);

		/// <summary>The nearest enabled box on the ray, never one that the ray starts inside.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			direction = direction.normalized;
			foreach (BoxCollider c in Engine.all<BoxCollider>().Where(c => c.enabled))
			{
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				Vector3 middle = c.middle;
				for (int i = 0; i < 3; i++)
				{
					float from = origin[i] - middle[i], half = c.size[i] / 2;
					float t1 = (-half - from) / direction[i], t2 = (half - from) / direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near > 0 && near <= far && near <= maxDistance)
				{
					maxDistance = near;
					hit = new RaycastHit { collider = c, point = origin + direction * near, distance = near };
				}
			}
			return hit.collider != null;
		}
	}

	/// <summary>Walks straight toward its destination over the ground, with no real navmesh.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3? target;

		public Vector3 destination
		{
			get => target ?? transform.position;
			set => target = value;
		}

		internal void move(float dt)
		{
			if (target == null) return;
			Vector3 d = target.Value - transform.position;
			d.y = 0;
			transform.position += d.magnitude <= speed * dt ? d : d.normalized * speed * dt;
		}
	}

	/// <summary>A perspective camera with fieldOfView 60 on an 800 by 600 screen.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		public Ray ScreenPointToRay(Vector3 p)
		{
			float t = MathF.Tan(fieldOfView * MathF.PI / 360);
			return new Ray(transform.position, transform.rotation * new Vector3((p.x / 400 - 1) * t * 4 / 3, (p.y / 300 - 1) * t, 1));
		}
	}
}
