// Stand-in for the Unity engine's player loop. It runs the scripts frame by frame as Unity does: Awake, Start,
// Invoke, Update, coroutines, destruction at the end of the frame and scene loads; the host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Ready treats this like any unknown yield, so the coroutine resumes in the next frame's
	/// coroutine pass, after Update; Unity resumes it right after the physics step, which comes
	/// before Update.
	/// </summary>
	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public static class Time
	{
		// One frame is also one fixed step.
		public static float deltaTime { get { return Engine.FrameTime; } }

		/// <summary>
		/// The clock advances exactly 0.02 per frame, so Run(0.1f) gives 5 frames and time 0.1;
		/// Unity's clock follows the real duration of each frame.
		/// </summary>
		public static float time { get { return (float)Engine.time; } }
	}

	public static class Input
	{
		/// <summary>
		/// Settable so the host can place the pointer; Unity's Input.mousePosition is read-only and
		/// reports the real mouse.
		/// </summary>
		public static Vector3 mousePosition { get; set; }
	}

	public static class Engine
	{
		public const float FrameTime = 0.02f;
		const double Epsilon = 1e-4;

		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string name;
			public Coroutine handle;
			public object wait;
			public double waitFrom;
			public long lastFrame;
		}

		sealed class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float rate;
			public bool cancelled;
		}

		internal static long frame;
		internal static double time;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		static string pendingLevel;

		// Exceptions thrown by scripts: logged and the frame goes on, as in Unity.
		public static readonly List<string> Errors = new List<string>();

		public static string LoadedScene { get; private set; }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// Drops every object, asset, scene and timer, and sets the clock back to zero.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList())
			{
				DestroyNow(go);
			}
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			invocations.Clear();
			doomed.Clear();
			scenes.Clear();
			Resources.Clear();
			Errors.Clear();
			pendingLevel = null;
			LoadedScene = null;
			frame = 0;
			time = 0;
		}

		// Destroys every scene object and builds the named scene at once.
		public static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out Action build))
			{
				throw new ArgumentException("no scene named " + name);
			}
			foreach (GameObject go in SceneRoots().ToList())
			{
				DestroyNow(go);
			}
			LoadedScene = name;
			build();
		}

		internal static void RequestLevel(string name) { pendingLevel = name; }

		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameTime - Epsilon);
			for (int i = 0; i < frames; i++)
			{
				Step();
			}
		}

		// One frame: pending Start calls, due invokes, Update, due coroutines, then destruction and level loads.
		static void Step()
		{
			frame++;
			time = frame * (double)FrameTime;
			RunStarts();
			foreach (Invocation inv in invocations.ToList())
			{
				while (!inv.cancelled && inv.due <= time + Epsilon)
				{
					if (inv.owner.destroyed)
					{
						inv.cancelled = true;
						break;
					}
					if (inv.rate > 0f)
					{
						inv.due += inv.rate;
					}
					else
					{
						inv.cancelled = true;
					}
					Call(inv.owner, FindMethod(inv.owner.GetType(), inv.method, 0), null);
				}
			}
			invocations.RemoveAll(i => i.cancelled);
			foreach (MonoBehaviour b in behaviours.ToList())
			{
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy && b.gameObject.inScene)
				{
					Message(b, "Update");
				}
			}
			foreach (Routine r in routines.ToList())
			{
				if (r.handle.done || r.lastFrame >= frame || !Ready(r))
				{
					continue;
				}
				Resume(r);
			}
			routines.RemoveAll(r => r.handle.done);
			foreach (KeyValuePair<Object, double> d in doomed.ToList())
			{
				if (d.Value <= time + Epsilon)
				{
					doomed.Remove(d);
					DestroyNow(d.Key);
				}
			}
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		static void RunStarts()
		{
			for (bool again = true; again;)
			{
				again = false;
				foreach (MonoBehaviour b in behaviours.ToList())
				{
					if (b.awoken && !b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
					{
						b.started = true;
						again = true;
						Message(b, "Start");
					}
				}
			}
		}

		internal static IEnumerable<GameObject> SceneRoots()
		{
			return objects.Where(o => o.transform.parent is null && o.inScene);
		}

		// Every scene object, inactive ones included, depth first from the roots.
		public static IEnumerable<GameObject> SceneObjects()
		{
			return SceneRoots().ToList().SelectMany(Tree);
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			return new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
		}

		static void Report(Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null)
			{
				e = e.InnerException;
			}
			Errors.Add(e.ToString());
			Console.Error.WriteLine("error: " + e);
		}

		static void Call(object target, MethodInfo method, object[] args)
		{
			try
			{
				method.Invoke(target, args);
			}
			catch (Exception e)
			{
				Report(e);
			}
		}

		// The engine's own messages (Awake, Start, Update, OnDestroy), where the script has one.
		static void Message(MonoBehaviour b, string name)
		{
			MethodInfo method = FindMethod(b.GetType(), name, 0);
			if (method != null)
			{
				Call(b, method, null);
			}
		}

		// Methods of that name declared by the script or its bases up to MonoBehaviour, public or private.
		static MethodInfo[] Methods(Type type, string name)
		{
			if (!methodCache.TryGetValue((type, name), out MethodInfo[] found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
				{
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1));
				}
				found = list.ToArray();
				methodCache[(type, name)] = found;
			}
			return found;
		}

		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			return Methods(type, name).FirstOrDefault(m => m.GetParameters().Length == parameters);
		}

		// Calls the method of that name on every script of the object, with the argument where it takes one.
		internal static void SendMessage(GameObject go, string name, object value, bool hasValue)
		{
			if (!go.activeInHierarchy)
			{
				return;
			}
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (b.destroyed)
				{
					continue;
				}
				MethodInfo[] methods = Methods(b.GetType(), name);
				MethodInfo withArg = methods.FirstOrDefault(m => m.GetParameters().Length == 1 &&
					(value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)));
				MethodInfo plain = methods.FirstOrDefault(m => m.GetParameters().Length == 0);
				if (hasValue && withArg != null)
				{
					Call(b, withArg, new object[] { value });
				}
				else if (plain != null)
				{
					Call(b, plain, null);
				}
			}
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour b)
			{
				behaviours.Add(b);
				if (b.gameObject.inScene && b.gameObject.activeInHierarchy)
				{
					Awake(b);
				}
			}
		}

		static void Awake(MonoBehaviour b)
		{
			if (b.awoken)
			{
				return;
			}
			b.awoken = true;
			Message(b, "Awake");
		}

		// Awake for every script of an object that has become active, parents first.
		internal static void AwakeTree(GameObject go)
		{
			if (!go.inScene || !go.activeInHierarchy)
			{
				return;
			}
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				Awake(b);
			}
			foreach (Transform child in go.transform.children.ToList())
			{
				AwakeTree(child.gameObject);
			}
		}

		internal static void StopTreeCoroutines(GameObject go)
		{
			foreach (Routine r in routines)
			{
				for (Transform t = r.owner.transform; t is not null; t = t.parent)
				{
					if (ReferenceEquals(t.gameObject, go))
					{
						r.handle.done = true;
					}
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body, string name)
		{
			Routine r = new Routine { owner = owner, body = body, name = name, handle = new Coroutine(), lastFrame = frame };
			routines.Add(r);
			Resume(r);
			return r.handle;
		}

		static void Resume(Routine r)
		{
			r.lastFrame = frame;
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
				more = false;
			}
			if (!more || r.owner.destroyed)
			{
				r.handle.done = true;
				return;
			}
			r.wait = r.body.Current;
			r.waitFrom = time;
		}

		static bool Ready(Routine r)
		{
			switch (r.wait)
			{
			case WaitForSeconds w:
				return time + Epsilon >= r.waitFrom + w.seconds;
			case WWW www:
				return www.isDone;
			case Coroutine c:
				return c.done;
			default:
				return true;
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach (Routine r in routines.Where(r => ReferenceEquals(r.owner, owner) && r.name == name))
			{
				r.handle.done = true;
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
		{
			if (FindMethod(owner.GetType(), method, 0) == null)
			{
				// Throws for a method the script lacks, where Unity logs an error instead of
				// throwing.
				throw new MissingMethodException(owner.GetType().Name, method);
			}
			invocations.Add(new Invocation { owner = owner, method = method, due = time + delay, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			foreach (Invocation inv in invocations.Where(i => ReferenceEquals(i.owner, owner) && i.method == method))
			{
				inv.cancelled = true;
			}
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (obj is null)
			{
				return;
			}
			doomed.Add(new KeyValuePair<Object, double>(obj, time + delay));
		}

		// Destroys at once: a GameObject with its children, scripts, coroutines and invokes.
		internal static void DestroyNow(Object obj)
		{
			if (obj is null || obj.destroyed)
			{
				return;
			}
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList())
				{
					DestroyNow(child.gameObject);
				}
				foreach (Component c in go.components.ToList())
				{
					DestroyComponent(c);
				}
				go.transform.parent = null;
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				DestroyComponent(c);
				c.gameObject.components.Remove(c);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour b)
			{
				if (b.awoken)
				{
					Message(b, "OnDestroy");
				}
				behaviours.Remove(b);
				foreach (Routine r in routines.Where(r => ReferenceEquals(r.owner, b)))
				{
					r.handle.done = true;
				}
				foreach (Invocation inv in invocations.Where(i => ReferenceEquals(i.owner, b)))
				{
					inv.cancelled = true;
				}
			}
			c.destroyed = true;
		}

		// A deep copy of the object with its children and components; references inside the copied tree point
		// into the copy. Named "<name>(Clone)", placed in the scene, and awoken.
		internal static Object Instantiate(Object original)
		{
			if (!(original is GameObject source))
			{
				throw new ArgumentException("only GameObjects can be instantiated here");
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, map);
			foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
			{
				CopyFields(pair.Key, pair.Value, map);
			}
			copy.name = source.name + "(Clone)";
			foreach (Component c in map.Values.OfType<MonoBehaviour>())
			{
				behaviours.Add((MonoBehaviour)c);
			}
			AwakeTree(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.SetActiveQuietly(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed)
				{
					continue;
				}
				Component made = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children)
			{
				CopyTree(child.gameObject, map).transform.parent = copy.transform;
			}
			return copy;
		}

		// Copies the serialized state: values, strings and references to engine objects; engine bookkeeping is not copied.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
			{
				// Private fields are copied as well, where Unity copies only public and
				// [SerializeField] fields. Fields holding lists, arrays or other classes keep the
				// fresh instance's values, where Unity copies serializable ones.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly)
					{
						continue;
					}
					object value = f.GetValue(from);
					if (value is Object o)
					{
						f.SetValue(to, map.TryGetValue(o, out Object mapped) ? mapped : o);
					}
					else if (value == null || value is string || f.FieldType.IsValueType)
					{
						f.SetValue(to, value);
					}
				}
			}
		}
	}
}
