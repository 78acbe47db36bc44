// Stand-in for the Unity engine (UnityEngine): the frame loop, scenes, time, input, logging and the
// app's storage, with only what the game's code calls and what a host needs to drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The host's side of the engine: it fills the scene list, loads a scene and runs frames.
	/// </summary>
	public static class Engine {
		/// <summary>
		/// Each scene by index: its name and the builder that creates its objects.
		/// </summary>
		public static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Repeat> repeats = new List<Repeat>();
		internal static List<KeyValuePair<GameObject, double>> destroys = new List<KeyValuePair<GameObject, double>>();
		internal static double now;
		internal static int frame, pendingLevel = -1;

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wakeTime;
			public int wakeFrame;
		}

		internal class Repeat {
			public MonoBehaviour owner;
			public string method;
			public double next;
			public float rate;
		}

		/// <summary>
		/// Empties the engine: no objects, scenes, timers or pressed keys, and time back at 0.
		/// </summary>
		public static void Reset()
		{
			Unload();
			scenes.Clear();
			Input.pressed.Clear();
			Input.axes.Clear();
			now = 0;
			Time.timeScale = 1f;
			pendingLevel = -1;
		}

		/// <summary>
		/// Runs one frame, in the engine's order.
		/// </summary>
		public static void Frame()
		{
			frame++;
			foreach (MonoBehaviour b in Scripts().Where(b => !b.awake))
			{
				b.awake = true;
				Send(b, "Awake");
				Send(b, "OnEnable");
			}
			foreach (MonoBehaviour b in Scripts().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			Broadcast("FixedUpdate");
			Physics2D.Step();
			Broadcast("Update");
			foreach (Routine r in routines.ToList())
				if (r.wakeFrame <= frame && now >= r.wakeTime && Running(r.owner))
					Resume(r);
			foreach (Repeat r in repeats.ToList())
				if (now >= r.next && Running(r.owner))
				{
					r.next += r.rate;
					Send(r.owner, r.method);
				}
			GUI.labels.Clear();
			Broadcast("OnGUI");
			now += Time.deltaTime;
			foreach (var d in destroys.Where(d => d.Value <= now).ToList())
			{
				destroys.Remove(d);
				Remove(d.Key.GetComponentsInChildren<Transform>().Select(t => t.gameObject).ToList());
			}
			Input.pressed.Clear();
			if (pendingLevel >= 0)
				Load(pendingLevel);
		}

		static void Load(int level)
		{
			pendingLevel = -1;
			Unload();
			Application.loadedLevel = level;
			Application.loadedLevelName = scenes[level].Key;
			scenes[level].Value();
		}

		static void Unload()
		{
			Remove(objects.ToList());
			routines.Clear();
			repeats.Clear();
			destroys.Clear();
		}

		/// <summary>
		/// Tells the objects' running scripts OnDisable, then takes the objects out of the scene.
		/// </summary>
		static void Remove(List<GameObject> gone)
		{
			foreach (MonoBehaviour b in gone.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
				Disabled(b);
			foreach (GameObject g in gone)
			{
				g.destroyed = true;
				objects.Remove(g);
			}
		}

		static List<MonoBehaviour> Scripts()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		static bool Running(MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy && b.gameObject.components.Contains(b);
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Scripts())
				if (Running(b))
					Send(b, message);
		}

		internal static void Message(GameObject target, string message, object argument)
		{
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
				if (Running(b))
					Send(b, message, argument);
		}

		internal static void Disabled(MonoBehaviour b)
		{
			if (b.awake && Running(b))
				Send(b, "OnDisable");
		}

		/// <summary>
		/// Calls the script's method of that name, if it has one, and runs an IEnumerator it returns as
		/// a coroutine. An exception is logged and the frame goes on, as in the engine.
		/// </summary>
		internal static void Send(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try
			{
				IEnumerator routine = method.Invoke(b, args) as IEnumerator;
				if (routine != null)
					b.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}

		/// <summary>
		/// Runs a coroutine to its next yield: after WaitForSeconds it wakes once that much game time has
		/// passed, after anything else on the next frame.
		/// </summary>
		internal static void Resume(Routine r)
		{
			routines.Remove(r);
			try
			{
				if (!r.body.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Debug.Log(e);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wakeTime = wait == null ? 0 : now + wait.seconds;
			r.wakeFrame = frame + 1;
			routines.Add(r);
		}
	}

	public static class Application {
		/// <summary>
		/// The app package: a zip file whose assets/ folder holds the streaming assets.
		/// </summary>
		public static string dataPath;
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-data");
		public static int loadedLevel;
		public static string loadedLevelName;

		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void LoadLevel(string name)
		{
			LoadLevel(Engine.scenes.FindIndex(s => s.Key == name));
		}
	}

	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float time { get { return (float)Engine.now; } }
	}

	public enum KeyCode { Escape, P }

	/// <summary>
	/// The host presses a button or key for one frame, and sets an axis until it sets it again.
	/// </summary>
	public static class Input {
		public static HashSet<string> pressed = new HashSet<string>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetButtonDown(string buttonName) { return pressed.Contains(buttonName); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key.ToString()); }
		public static bool GetKeyUp(KeyCode key) { return pressed.Contains(key.ToString()); }

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void Break() { }
		public static void DebugBreak() { }
	}

	/// <summary>
	/// Kept in a file in persistentDataPath, so the values survive a restart.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> values;
		static string file;

		static Dictionary<string, string> Values {
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (path != file)
				{
					file = path;
					values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		static void Set(string key, IConvertible value)
		{
			Values[key] = value.ToString(CultureInfo.InvariantCulture);
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return HasKey(key) ? int.Parse(values[key]) : 0; }
		public static float GetFloat(string key) { return HasKey(key) ? float.Parse(values[key], CultureInfo.InvariantCulture) : 0f; }
	}

	/// <summary>
	/// The game's art is not here: each name gives a blank placeholder, the same object each time.
	/// </summary>
	public static class Resources {
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object, new()
		{
			Object asset;
			if (!loaded.TryGetValue(path, out asset))
				loaded[path] = asset = new T { name = path };
			return (T)asset;
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
