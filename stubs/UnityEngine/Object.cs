// Stands in for the engine (UnityEngine): objects, components and the scene's lookups.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class Object
	{
		[NonSerialized] internal bool destroyed;
		public string name;

		internal virtual bool Dead => destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.Dead, bNull = b is null || b.Dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => o is Object other && this == other;
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t)
		{
			if (obj != null)
				Engine.destroys.Add((obj, Engine.now + t));
		}

		/// <summary>
		/// The rotation argument is ignored here, unlike Unity, which gives the copy that rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			GameObject copy = Engine.Copy(source, null);
			copy.transform.position = position;
			return original is Component comp ? copy.components[source.components.IndexOf(comp)] : copy;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
			=> (T)Instantiate((Object)original, position, rotation);

		public static Object FindObjectOfType(Type type)
			=> Engine.Live().SelectMany(g => g.components).FirstOrDefault(c => type.IsInstanceOfType(c));
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		[NonSerialized] internal Transform tf;
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool prefab;
		[NonSerialized] bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			tf = new Transform { go = this };
			components.Add(tf);
			Engine.objects.Add(this);
		}

		public Transform transform => Dead ? throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.") : tf;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (tf.parent is null || tf.parent.go.activeInHierarchy);
		internal bool InScene => !Dead && !tf.Root.go.prefab;

		/// <summary>
		/// This stub only sets the flag; Unity's SetActive also runs OnEnable or OnDisable on the
		/// object's behaviours.
		/// </summary>
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { go = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName) => SendMessage(methodName, null);
		public void SendMessage(string methodName, object value)
		{
			foreach (var mb in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(mb, methodName, value);
		}

		/// <summary>
		/// A tag that no object carries gives null in this stub, unlike Unity, which throws when
		/// the tag is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;

		internal override bool Dead => destroyed || go.Dead;

		public GameObject gameObject => Dead ? throw new MissingReferenceException($"The object of type '{GetType().Name}' has been destroyed but you are still trying to access it.") : go;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform parentTf;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		internal Transform Root => parentTf is null ? this : parentTf.Root;

		public Vector3 position
		{
			// World position here is the sum of local positions up the chain, ignoring the
			// parents' rotation and scale, which Unity applies.
			get => parentTf is null ? localPosition : parentTf.position + localPosition;
			set => localPosition = parentTf is null ? value : value - parentTf.position;
		}

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent
		{
			get => parentTf;
			set
			{
				Vector3 world = position;
				parentTf?.children.Remove(this);
				parentTf = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public void Translate(Vector3 translation) => position = position + translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;
	}
}
