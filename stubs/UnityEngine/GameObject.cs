// Stand-in for Unity's GameObject: components, activation, messages and lookups by name, path and tag.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		string objectName;
		bool active = true;
		// Set on the root of a prefab registered with Resources: outside the scene.
		internal bool isAsset;
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			objectName = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public override string name { get { return objectName; } set { objectName = value; } }

		public Transform transform { get; }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		// In the running scene: not a prefab asset and not destroyed.
		internal bool inScene
		{
			get
			{
				Transform t = transform;
				while (t.parent is not null)
				{
					t = t.parent;
				}
				return !destroyed && !t.gameObject.isAsset;
			}
		}

		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
			{
				Engine.AwakeTree(this);
			}
			else if (was && !activeInHierarchy)
			{
				Engine.StopTreeCoroutines(this);
			}
		}

		internal void SetActiveQuietly(bool value) { active = value; }

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t && !c.destroyed)
				{
					return t;
				}
			}
			return default(T);
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => !c.destroyed && (c.GetType().Name == type || c.GetType().FullName == type));
		}

		public T[] GetComponents<T>()
		{
			return components.Where(c => !c.destroyed).OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		// Finds the script type by name in any loaded assembly, as Unity's AddComponent(string) does.
		public Component AddComponent(string className)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies()
				.Select(a => a.GetType(className, false))
				.FirstOrDefault(t => t != null && typeof(Component).IsAssignableFrom(t));
			if (type == null)
			{
				throw new ArgumentException("no script named " + className);
			}
			return AddComponent(type);
		}

		Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Engine.Added(c);
			return c;
		}

		public void SendMessage(string methodName)
		{
			// A method name that no script defines is silently ignored; Unity's SendMessage logs
			// an error by default when nothing receives it.
			Engine.SendMessage(this, methodName, null, false);
		}

		public void SendMessage(string methodName, object value)
		{
			Engine.SendMessage(this, methodName, value, true);
		}

		// Active scene objects only; a name with '/' is a path from a root object.
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			foreach (GameObject root in Engine.SceneRoots())
			{
				if (parts.Length > 1)
				{
					if (root.name == parts[0])
					{
						Transform found = root.transform.Find(string.Join("/", parts.Skip(1)));
						if (found is not null && found.gameObject.activeInHierarchy)
						{
							return found.gameObject;
						}
					}
					continue;
				}
				GameObject hit = Search(root, name);
				if (hit is not null)
				{
					return hit;
				}
			}
			return null;
		}

		static GameObject Search(GameObject go, string name)
		{
			if (!go.activeSelf || go.destroyed)
			{
				return null;
			}
			if (go.name == name)
			{
				return go;
			}
			foreach (Transform child in go.transform.children.ToList())
			{
				GameObject hit = Search(child.gameObject, name);
				if (hit is not null)
				{
					return hit;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// Any string works as a tag here and gives an empty array when nothing matches; Unity
			// throws for a tag that is not defined in the project.
			return Engine.objects.Where(o => o.tag == tag && o.inScene && o.activeInHierarchy).ToArray();
		}
	}
}
