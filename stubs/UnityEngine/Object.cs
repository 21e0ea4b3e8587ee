// Engine stand-in (not Unity's code): objects, game objects, components and transforms, with the
// Unity 4 behaviour that the scripts rely on (destroyed objects compare equal to null, clones,
// active state inherited from the parent).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, null))
				return ReferenceEquals(b, null) || b.destroyed;
			if (ReferenceEquals(b, null))
				return a.destroyed;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		// Takes effect at the end of the frame in which the delay runs out; a plain Object is ignored.
		public static void Destroy(Object obj, float t)
		{
			if (obj is GameObject || obj is Component)
				Engine.destroys.Add(new Engine.Timed(Engine.now + t, obj));
		}

		// Clones a game object (or a component's game object) with its children and components;
		// references into the original are moved to the clone, other references stay.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// A plain Object that is neither a GameObject nor a Component fails this cast here
			// with an InvalidCastException, whereas Unity also clones assets such as materials.
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> made = new List<Component>();
			GameObject clone = CloneTree(source, null, map, made);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			// MemberwiseClone copied every instance field, public or private, and each is remapped
			// here. Unity clones only serialized fields, so a private non-serialized field starts
			// fresh there. In this stub it carries the original's value unless OnClone resets it.
			foreach (Component c in made)
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(c, Remap(f.GetValue(c), map));
			Engine.Join(clone);
			return map[original];
		}

		/// <summary>
		/// Only a direct Object reference or an Object array is remapped. A List of Objects keeps
		/// pointing into the original, whereas Unity also remaps references held in serialized
		/// lists.
		/// </summary>
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null))
				return map.ContainsKey(o) ? map[o] : o;
			Object[] array = value as Object[];
			if (array == null)
				return value;
			Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
			for (int i = 0; i < array.Length; i++)
				copy.SetValue(Remap(array[i], map), i);
			return copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> made)
		{
			GameObject go = new GameObject(source.name, false);
			go.tag = source.tag;
			go.active = source.active;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.SetParent(parent, source.transform);
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component copy = (Component)c.MemberwiseClone();
				copy.go = go;
				copy.awoken = copy.started = false;
				copy.OnClone();
				go.components.Add(copy);
				map[c] = copy;
				made.Add(copy);
			}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, go.transform, map, made);
			return go;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, inScene;
		public string tag = "Untagged";

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool join)
		{
			this.name = name;
			Attach(new Transform());
			if (join)
				Engine.Join(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			if (value)
				Engine.Wake(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public Component GetComponent(string type) { return GetComponent(Engine.TypeNamed(type)); }

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found)
		{
			if (!activeInHierarchy)
				return;
			foreach (Component c in components)
				if (c is T)
					found.Add((T)(object)c);
			foreach (Transform child in transform.children)
				child.gameObject.Collect(found);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Engine.TypeNamed(className)); }

		public Component AddComponent(Type type)
		{
			Component c = Attach((Component)Activator.CreateInstance(type));
			Engine.Wake(this);
			return c;
		}

		Component Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			return c;
		}

		// Calls the named method on each behaviour of this object that has one.
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour)
					Engine.Call(c, methodName, value);
		}

		public static GameObject Find(string name) { return Engine.FindActive(o => o.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.FindActive(o => o.tag == tag); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public Renderer renderer { get { return go.renderer; } }
		public Animation animation { get { return go.animation; } }
		public AudioSource audio { get { return go.audio; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }

		// A clone must not share the original's mutable state.
		internal virtual void OnClone() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		// Finds the IEnumerator method by name and runs it to its first yield at once.
		public void StartCoroutine(string methodName)
		{
			IEnumerator routine = Engine.Call(this, methodName) as IEnumerator;
			if (routine != null)
				Engine.Resume(new Engine.Routine(this, routine));
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Timed(Engine.now + time, this, methodName));
		}

		public bool IsInvoking(string methodName)
		{
			return Engine.invokes.Exists(t => t.target == this && t.method == methodName);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Keeps the world position and rotation, as Unity does.
		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, this); }
		}

		internal void SetParent(Transform value, Transform keep)
		{
			Vector3 p = keep.position;
			Quaternion r = keep.rotation;
			// Local scale is copied unchanged rather than adjusted to hold the world scale, as
			// Unity's parent setter does. Reparenting under a scaled parent therefore changes the
			// world scale here.
			localScale = keep.localScale;
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
			position = p;
			rotation = r;
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.localToWorldMatrix.MultiplyPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.worldToLocalMatrix.MultiplyPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : parent.rotation.inverse * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(localPosition, localRotation, localScale);
				return parent == null ? local : parent.localToWorldMatrix * local;
			}
		}

		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 0f)
				rotation = Quaternion.LookRotation(d);
		}

		public Vector3 TransformDirection(float x, float y, float z) { return rotation * new Vector3(x, y, z); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
