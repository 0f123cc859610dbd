/*
 * Stand-in for the engine's scene objects (Object, GameObject, Component, Behaviour, MonoBehaviour,
 * Transform): not the engine, only what the game's scripts and the example host use of it.
 */
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A GameObject joins Engine.roots when it is created, with a Transform as its first component.
	/// Attaching a component also adds it to Engine.all and, unless loading is under way, wakes a
	/// script on an active object at once. A copy's scripts get their awake, started and ready
	/// flags cleared.
	/// </summary>
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static void Destroy(GameObject obj)
		{
			Engine.Remove(obj);
		}

		// Copies a GameObject and its components, as the pools do with their prefab.
		public static GameObject Instantiate(GameObject original)
		{
			return original.Copy();
		}

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class GameObject : Object
	{
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.roots.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == activeSelf)
				return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy)
				Engine.Activate(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T t)
					found.Add(t);
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			return c;
		}

		// Calls the named method, private ones too, on every script of this object.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				Engine.Send(b, methodName, value);
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			Engine.all.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy && !Engine.loading)
				Engine.Wake(b);
		}

		/// <summary>
		/// Children of the original are not copied, unlike Unity's Instantiate, which copies the
		/// whole hierarchy; the other components are shallow member copies.
		/// </summary>
		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name + "(Clone)");
			copy.activeSelf = activeSelf;
			copy.transform.position = transform.position;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c is Transform)
					continue;
				Component k = c.Clone();
				if (k is Behaviour b)
					b.awake = b.started = b.ready = false;
				copy.Attach(k);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awake, started, ready;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				if (value && awake && gameObject.activeInHierarchy)
					Engine.Enable(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public enum Space { World, Self }

	// Position is kept relative to the parent, so children move with it; rotation is about z only.
	public class Transform : Component, IEnumerable
	{
		Vector3 local;
		float angle;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			// World position is the parent's position plus the local offset; the parent's rotation
			// and scale are ignored, unlike Unity.
			get { return parentTransform is null ? local : parentTransform.position + local; }
			set { local = parentTransform is null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		// Keeps the world position.
		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			if (parentTransform is null)
				Engine.roots.Remove(gameObject);
			else
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent is null)
				Engine.roots.Add(gameObject);
			else
				newParent.children.Add(this);
			position = world;
		}

		// Moves in its own rotated space.
		public void Translate(Vector3 move)
		{
			float cos = Mathf.Cos(angle * Mathf.Deg2Rad), sin = Mathf.Sin(angle * Mathf.Deg2Rad);
			position += new Vector3(move.x * cos - move.y * sin, move.x * sin + move.y * cos, move.z);
		}

		public void Translate(Vector3 move, Space relativeTo)
		{
			if (relativeTo == Space.World)
				position += move;
			else
				Translate(move);
		}

		public void Rotate(Vector3 eulers)
		{
			angle += eulers.z;
		}

		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}
}
