// Stands in for the Unity engine: game objects, their components and the scene they live in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		internal static List<GameObject> destroyed = new List<GameObject>();

		public static Object Instantiate(Object original)
		{
			GameObject clone = ((GameObject)original).Clone();
			clone.name = original.name + "(Clone)";
			clone.transform.parentTransform = null;
			Application.roots.Add(clone);
			foreach (MonoBehaviour behaviour in clone.Tree().OfType<MonoBehaviour>())
				behaviour.Send("Awake");
			return clone;
		}

		/// <summary>
		/// The rotation is ignored here, unlike Unity.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = (GameObject)Instantiate(original);
			clone.transform.position = position;
			return clone;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			// Only GameObjects can be destroyed here: a component fails the cast, while Unity
			// removes just that component.
			if (obj != null)
				destroyed.Add((GameObject)obj);
		}

		// Every object of the scene and its components, children included, in scene order.
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Application.roots.SelectMany(o => o.Tree()).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		List<Component> components = new List<Component>();

		// A prefab stays outside the scene: never found, never updated.
		public GameObject(string name, bool prefab = false)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (!prefab)
				Application.roots.Add(this);
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour && Application.roots.Contains(Root()))
				(component as MonoBehaviour).Send("Awake");
			return component;
		}

		public static GameObject Find(string name)
		{
			return FindObjectsOfType<GameObject>().FirstOrDefault(o => o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return FindObjectsOfType<GameObject>().Where(o => o.tag == tag).ToArray();
		}

		GameObject Root()
		{
			Transform t = transform;
			while (t.parentTransform != null)
				t = t.parentTransform;
			return t.gameObject;
		}

		internal IEnumerable<Object> Tree()
		{
			return new Object[] { this }.Concat(components).Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
		}

		internal GameObject Clone()
		{
			GameObject clone = (GameObject)MemberwiseClone();
			clone.components = components.Select(c => c.Clone(clone)).ToList();
			clone.transform = clone.GetComponent<Transform>();
			clone.transform.children = new List<Transform>();
			foreach (Transform child in transform.children) {
				Transform copy = child.gameObject.Clone().transform;
				copy.parentTransform = clone.transform;
				clone.transform.children.Add(copy);
			}
			return clone;
		}

		internal void Detach()
		{
			if (transform.parentTransform == null)
				Application.roots.Remove(this);
			else
				transform.parentTransform.children.Remove(transform);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		/// <summary>
		/// Setting name on a component here leaves its GameObject's name unchanged, while Unity
		/// renames the GameObject.
		/// </summary>
		public override string name { get { return gameObject.name; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Clone(GameObject owner)
		{
			Component clone = (Component)MemberwiseClone();
			clone.gameObject = owner;
			return clone;
		}
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		// Children follow their parent's position; scale and rotation are left out.
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value + parentTransform.position * -1f; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set {
				Vector3 world = position;
				gameObject.Detach();
				parentTransform = value;
				// A null parent fails here, while Unity uses it to unparent.
				value.children.Add(this);
				position = world;
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message)
		{
			// Writes to standard error rather than Unity's console log.
			Console.Error.WriteLine(message);
		}

		internal void Send(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				((Action)Delegate.CreateDelegate(typeof(Action), this, method))();
		}
	}

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class AudioSource : Component
	{
		public int plays;

		/// <summary>
		/// Only counts the call; nothing is heard.
		/// </summary>
		public void Play()
		{
			plays++;
		}
	}
}
