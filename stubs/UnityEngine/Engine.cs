// Engine stand-in (not Unity's code): the frame loop, scene, time, input, player prefs and level
// loading that Unity's player runs. Engine and the members marked "host" are what the example
// program calls in the player's place; real Unity hides them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timed
		{
			public double due;
			public Object target;
			public string method;
			public Timed(double due, Object target, string method = null) { this.due = due; this.target = target; this.method = method; }
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double until;
			public int frame;
			public AsyncOperation operation;
			public Routine(MonoBehaviour owner, IEnumerator body) { this.owner = owner; this.body = body; }
		}

		// host: what the stand-ins printed (sounds, ads, addresses, shares), script exceptions, the
		// textures drawn this frame, and whether Application.Quit ended the run.
		public static readonly List<string> log = new List<string>();
		public static readonly List<Exception> errors = new List<Exception>();
		public static readonly List<string> drawn = new List<string>();
		public static bool quit;

		internal static double now;
		internal static int frame, loading, pending = -1;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timed> destroys = new List<Timed>(), invokes = new List<Timed>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// host: forgets every scene, object, timer and setting; the game's own static fields stay.
		public static void Reset(int seed)
		{
			scenes.Clear();
			Unload();
			log.Clear();
			errors.Clear();
			quit = false;
			now = 0;
			frame = 0;
			Time.timeScale = 1f;
			Random.rng = new System.Random(seed);
			PlayerPrefs.Open(null);
		}

		// host: registers the builder of the next build index.
		public static void Register(string sceneName, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(sceneName, build));
		}

		// host: keeps a game object and its children out of the scene, to be cloned.
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			go.inScene = false;
			foreach (Transform child in go.transform.children)
				Prefab(child.gameObject);
			return go;
		}

		public static IList<GameObject> Objects { get { return objects.AsReadOnly(); } }
		public static string LevelName(int index) { return index >= 0 && index < scenes.Count ? scenes[index].Key : null; }

		internal static int IndexOf(string sceneName)
		{
			return scenes.FindIndex(s => s.Key == sceneName);
		}

		// host: runs one frame; a load asked for between frames (a click) completes first.
		public static void Step(float dt)
		{
			if (pending >= 0)
				Load(pending);
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			now += Time.deltaTime;
			List<MonoBehaviour> live = All<MonoBehaviour>();
			foreach (MonoBehaviour b in live)
				if (!b.started && Runs(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			Send(live, "Update");
			foreach (Animation a in All<Animation>())
				a.Advance(Time.deltaTime);
			// Physics runs after Update here, so a frame's trigger and collision messages come
			// after its Update; Unity runs physics before Update.
			Physics.Step();
			foreach (Routine r in routines.ToArray())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (frame > r.frame && now >= r.until - 1e-6 && (r.operation == null || r.operation.isDone))
				{
					routines.Remove(r);
					Resume(r);
				}
			}
			foreach (Timed t in Due(invokes).FindAll(t => t.target))
				if (Method(t.target.GetType(), t.method, 0) == null)
					Debug.Log("Trying to Invoke method: " + t.target.GetType().Name + "." + t.method + " couldn't be called.");
				else
					Call((Component)t.target, t.method);
			Send(All<MonoBehaviour>(), "LateUpdate");
			drawn.Clear();
			// OnGUI is called once per frame here; Unity calls it at least twice, for its layout
			// and repaint events.
			Send(All<MonoBehaviour>(), "OnGUI");
			foreach (Timed t in Due(destroys))
				DestroyNow(t.target);
			foreach (AsyncOperation op in loads.ToArray())
			{
				op.progress = Mathf.Min(1f, op.progress + 0.25f);
				if (op.isDone)
				{
					loads.Remove(op);
					pending = op.level;
				}
			}
			Input.Clear();
			if (pending >= 0)
				Load(pending);
		}

		static List<Timed> Due(List<Timed> list)
		{
			List<Timed> due = list.FindAll(t => now >= t.due - 1e-6);
			list.RemoveAll(due.Contains);
			return due;
		}

		static void Send(List<MonoBehaviour> behaviours, string message)
		{
			foreach (MonoBehaviour b in behaviours)
				if (b.started && Runs(b))
					Call(b, message);
		}

		static bool Runs(Behaviour b)
		{
			return b.enabled && !b.destroyed && b.gameObject.inScene && b.gameObject.activeInHierarchy;
		}

		// host: switches to a scene at once (the scripts' loads wait for the end of the frame).
		public static void Load(int index)
		{
			pending = -1;
			Unload();
			Application.loadedLevel = index;
			loading++;
			scenes[index].Value();
			loading--;
			foreach (GameObject o in objects.ToArray())
				Wake(o);
		}

		static void Unload()
		{
			foreach (GameObject o in objects.ToArray())
				Kill(o);
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			destroys.Clear();
			loads.Clear();
			Physics.contacts.Clear();
			pending = -1;
			Input.Clear();
		}

		internal static List<T> All<T>()
		{
			List<T> found = new List<T>();
			foreach (GameObject o in objects)
				if (o.activeInHierarchy)
					foreach (Component c in o.components)
						if (c is T)
							found.Add((T)(object)c);
			return found;
		}

		internal static GameObject FindActive(Predicate<GameObject> match)
		{
			return objects.Find(o => o.activeInHierarchy && match(o));
		}

		internal static void Join(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
			foreach (Transform child in go.transform.children)
				if (!child.gameObject.inScene)
					Join(child.gameObject);
			Wake(go);
		}

		// Awake once a component is on an active object of the scene; a scene that is being built
		// wakes when its builder is done.
		internal static void Wake(GameObject go)
		{
			if (loading > 0 || !go.inScene || !go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
				if (!c.awoken)
				{
					c.awoken = true;
					Call(c, "Awake");
				}
			foreach (Transform child in go.transform.children.ToArray())
				Wake(child.gameObject);
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform child in go.transform.children)
				Kill(child.gameObject);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
				Kill(go);
			}
			else if (!(obj is Transform))
			{
				((Component)obj).gameObject.components.Remove((Component)obj);
				obj.destroyed = true;
			}
		}

		internal static void Resume(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Report(e);
				return;
			}
			object wait = r.body.Current;
			r.frame = frame;
			r.until = now + (wait is WaitForSeconds ? ((WaitForSeconds)wait).seconds : 0);
			r.operation = wait as AsyncOperation;
			routines.Add(r);
		}

		internal static object Call(Component c, string name) { return Call(c, name, new object[0]); }
		internal static object Call(Component c, string name, object arg) { return Call(c, name, new object[] { arg }); }

		static object Call(Component c, string name, object[] args)
		{
			MethodInfo m = Method(c.GetType(), name, args.Length);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
				return null;
			}
		}

		static void Report(Exception e)
		{
			errors.Add(e);
			Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static MethodInfo Method(Type type, string name, int argc)
		{
			string key = type.FullName + "." + name + "/" + argc;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != typeof(Component); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == argc)
						found = m;
			return methods[key] = found;
		}

		internal static Type TypeNamed(string name)
		{
			foreach (Type t in typeof(Engine).Assembly.GetTypes())
				if (t.Name == name && typeof(Component).IsAssignableFrom(t))
					return t;
			return null;
		}

		// What a stand-in prints: to standard output, and kept for the host.
		internal static void Print(string line)
		{
			log.Add(line);
			Console.WriteLine(line);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float time { get { return (float)Engine.now; } }
	}

	public enum KeyCode { None, Escape, E, R, Alpha1, Alpha2 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		// host: the touches of this frame, with y counted from the bottom of the screen.
		public static Touch[] touches = new Touch[0];

		// host: the key goes down on this frame and is let go after it.
		public static void Press(KeyCode key) { pressed.Add(key); }

		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		/// <summary>
		/// True only on the frame the key was pressed, like GetKeyDown; Unity's GetKey stays true
		/// for as long as the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return pressed.Contains(key); }

		internal static void Clear()
		{
			pressed.Clear();
			// Touches last one frame, so the host must set a held finger again each frame; in
			// Unity a finger held down keeps reporting its touch.
			touches = new Touch[0];
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size; Unity reports the size of the current window.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();
		static string file;

		// host: names the file the prefs are kept in (null keeps them in memory), and reads it.
		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (path != null && File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int at = line.LastIndexOf('=');
					values[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
				}
		}

		public static IDictionary<string, int> All { get { return values; } }

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			// Every SetInt rewrites the whole file at once, where Unity keeps changes in memory
			// until PlayerPrefs.Save or quitting.
			if (file != null)
			{
				List<string> lines = new List<string>();
				foreach (KeyValuePair<string, int> pair in values)
					lines.Add(pair.Key + "=" + pair.Value);
				File.WriteAllLines(file, lines);
			}
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index) { Engine.pending = index; }
		public static void LoadLevel(string name) { int index = Engine.IndexOf(name); if (index >= 0) LoadLevel(index); }

		// The progress rises to 1 over four frames; then the scene loads at the end of that frame.
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			op.level = Engine.IndexOf(name);
			if (op.level >= 0)
				Engine.loads.Add(op);
			return op;
		}

		public static void OpenURL(string url) { Engine.Print("open url: " + url); }

		public static void Quit()
		{
			Engine.Print("quit");
			Engine.quit = true;
		}
	}

	public class AsyncOperation
	{
		internal int level;
		public float progress;
		public bool isDone { get { return progress >= 1f; } }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		/// <summary>
		/// These draw nothing; Unity draws them only in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
