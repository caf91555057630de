// Stand-in for the Unity engine, which can't be had here: a scene is the list of live GameObjects,
// frames run the scripts' Awake, Start, Update and Invokes, and each change a player would see or
// hear is one line on standard output, prefixed by the game time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Not Unity's API: the frame loop that the example host drives.</summary>
	public static class Engine
	{
		public const float frame = 0.1f;
		public static List<GameObject> scene = new List<GameObject>();
		public static double now, scaled;
		public static int level = -1;
		public static bool quit, building;
		static List<(MonoBehaviour script, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();

		public static void Show(string line)
		{
			if (!building) Console.WriteLine("[" + now.ToString("0.0", CultureInfo.InvariantCulture) + "] " + line);
		}

		internal static void Set<T>(ref T field, T value, string line)
		{
			if (Equals(field, value)) return;
			field = value;
			Show(line);
		}

		static (MonoBehaviour script, string method, double due) Due() =>
			invokes.Where(i => i.due <= scaled + 1e-6).OrderBy(i => i.due).FirstOrDefault();

		internal static void Schedule(MonoBehaviour script, string method, float delay) => invokes.Add((script, method, scaled + delay));

		/// <summary>Empties the scene for the host to build the next one; nothing shows until its first frame.</summary>
		public static void Clear()
		{
			scene.Clear();
			invokes.Clear();
			level = -1;
			quit = false;
			building = true;
		}

		/// <summary>Runs one frame and returns the scene that it loaded, or -1; the host then clears the old one and builds it.</summary>
		public static int Frame()
		{
			building = false;
			var scripts = scene.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
			// Awake goes to every script, including scripts on inactive objects; Unity waits to
			// call Awake until the GameObject is first active.
			foreach (var s in scripts.Where(s => !s.awoken))
			{
				s.awoken = true;
				s.Send("Awake");
			}
			foreach (var s in scripts.Where(s => s.gameObject.activeSelf && s.enabled && !s.started))
			{
				s.started = true;
				s.Send("Start");
			}
			Time.deltaTime = frame * Time.timeScale;
			foreach (var s in scripts.Where(s => s.gameObject.activeSelf && s.enabled && s.started))
				s.Send("Update");
			now += frame;
			scaled += Time.deltaTime;
			for (var due = Due(); due.script != null; due = Due())
			{
				invokes.Remove(due);
				due.script.Send(due.method);
			}
			if (level >= 0)
				Show("scene " + level + " loaded");
			return level;
		}
	}

	public class GameObject
	{
		public string name;
		public Transform transform;
		bool active = true;
		List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf => active;
		public void SetActive(bool value) => Engine.Set(ref active, value, name + (value ? " shown" : " hidden"));
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		/// <summary>The active object of that name; there is no hierarchy.</summary>
		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.active && o.name == name);
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get => on;
			set => Engine.Set(ref on, value, name + " " + GetType().Name + (value ? " enabled" : " disabled"));
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time);
		public static void print(object message) => Engine.Show("print: " + message);

		internal void Send(string method) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(this, null);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 forward = new Vector3(0, 0, 1);

		public void LookAt(Transform target)
		{
			var d = target.position - position;
			if (d.magnitude > 0) forward = d.normalized;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			return d.magnitude <= maxDistanceDelta ? target : current + d.normalized * maxDistanceDelta;
		}
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>Ints in memory, written through to PlayerPrefs.txt in the working directory and read at first use.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs()
		{
			if (prefs != null) return prefs;
			prefs = new Dictionary<string, int>();
			if (File.Exists(file))
				foreach (var line in File.ReadAllLines(file).Where(l => l.Contains('=')))
					prefs[line[..line.IndexOf('=')]] = int.Parse(line[(line.IndexOf('=') + 1)..]);
			return prefs;
		}

		public static int GetInt(string key) => Prefs().TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			Prefs()[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			prefs = new Dictionary<string, int>();
			File.Delete(file);
		}
	}

	public static class Application
	{
		/// <summary>
		/// This is a settable field that Host.Load writes. Unity's loadedLevel is read-only and
		/// follows the loaded scene by itself.
		/// </summary>
		public static int loadedLevel;
		public static void OpenURL(string url) => Engine.Show("opened " + url);
		public static void LoadLevel(int index) => Engine.level = index;

		public static void Quit()
		{
			Engine.quit = true;
			Engine.Show("quit");
		}
	}

	public class AudioSource : Behaviour
	{
		float level = 1;
		/// <summary>
		/// The value is stored as given. Unity clamps volume to the range 0 to 1.
		/// </summary>
		public float volume { get => level; set => Engine.Set(ref level, value, name + " volume " + value); }
		public void Play() => Engine.Show(name + " played");
	}

	public class Canvas : Behaviour { }

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bool old = bools.GetValueOrDefault(name);
			Engine.Set(ref old, value, this.name + " " + name + " " + value);
			bools[name] = value;
		}
	}

	public class ParticleSystem : Component
	{
		public void Play() => Engine.Show(name + " played");
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
