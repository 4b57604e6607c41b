// Stand-in for the Unity engine: objects, components and transforms, with only the members that
// the game's scripts and the host (example/) call. A destroyed Object compares equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool dead(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b) => dead(a) || dead(b) ? dead(a) && dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !dead(o);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		internal Object copy() => (Object)MemberwiseClone();

		/// <summary>Clones a GameObject with its components and children; the clone gets Awake.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here; a component throws InvalidCastException,
			// unlike Unity, which clones the component's object and returns the copied component.
			// Components are also copied field by field, so a field pointing into the original
			// still points there, whereas Unity redirects it to the clone.
			GameObject clone = Engine.clone((GameObject)original, null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.awake(clone);
			return clone;
		}

		public static void Destroy(Object obj) => Destroy(obj, 0);
		public static void Destroy(Object obj, float t) => Engine.destroyAt.Add((obj, Engine.now + t));
		public static void DestroyObject(Object obj) => Destroy(obj);

		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
		public static Object[] FindObjectsOfType(Type type) =>
			Engine.objects.SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool prefab;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			prefab = Engine.makingPrefabs;
			if (!prefab) Engine.objects.Add(this);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (!prefab) Engine.send(c, "Awake");
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public T[] GetComponentsInChildren<T>() =>
			components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		public bool CompareTag(string tag) => this.tag == tag;

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine up to its first yield now, and the rest in later frames.</summary>
		public void StartCoroutine(IEnumerator routine) => Engine.resume(this, routine);

		/// <summary>Nothing here is started under a name, so there is nothing that this stops.</summary>
		public void StopCoroutine(string methodName)
		{
		}
	}

	/// <summary>Position and rotation, kept relative to the parent; no scale.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform mParent;

		public Vector3 position
		{
			get
			{
				if (destroyed) throw new MissingReferenceException("The object of type 'Transform' has been destroyed.");
				return (object)mParent == null ? localPosition : mParent.rotation * localPosition + mParent.position;
			}
			set => localPosition = (object)mParent == null ? value : Quaternion.Inverse(mParent.rotation) * (value - mParent.position);
		}

		public Quaternion rotation
		{
			get => (object)mParent == null ? localRotation : mParent.rotation * localRotation;
			set => localRotation = (object)mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value;
		}

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => mParent;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				attach(value);
				position = p;
				rotation = r;
			}
		}

		internal void attach(Transform parent)
		{
			mParent?.children.Remove(this);
			mParent = parent;
			mParent?.children.Add(this);
		}

		public void Translate(Vector3 v) => position += rotation * v;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
		public Vector3 TransformDirection(Vector3 v) => rotation * v;
		public Vector3 InverseTransformPoint(Vector3 p) => Quaternion.Inverse(rotation) * (p - position);
	}
}
