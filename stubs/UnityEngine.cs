// Stand-in for the Unity engine (UnityEngine), which is not on these machines and is not rebuilt:
// only the members that the scripts call, and the least that a host needs to run them (Engine.Frame,
// Invoke by name, messages, keys, scene loads, PlayerPrefs kept in a file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((Time.timeSinceLevelLoad + time, this, methodName));
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.script == this && i.method == methodName);
		}

		public bool IsInvoking(string methodName)
		{
			return Engine.invokes.Exists(i => i.script == this && i.method == methodName);
		}

		internal void Call(string methodName, params object[] args)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		public List<Component> components = new List<Component>();
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Calls the named method, such as OnTriggerEnter, on every script of this object.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				script.Call(methodName, value);
		}
	}

	/// <summary>The host's side of the engine: the scene's objects, pending Invokes, keys held and frames.</summary>
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<(float time, MonoBehaviour script, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		/// <summary>Told the level to build once Application.LoadLevel has ended the current scene.</summary>
		public static Action<int> loadLevel;
		internal static int? levelToLoad;

		/// <summary>One frame: new scripts get Awake and Start, time moves on, Update runs on active objects, then due Invokes.</summary>
		public static void Frame(float deltaTime)
		{
			var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			var fresh = scripts.Where(s => !s.started).ToList();
			fresh.ForEach(s => s.started = true);
			fresh.ForEach(s => s.Call("Awake"));
			fresh.ForEach(s => s.Call("Start"));
			Time.deltaTime = deltaTime;
			Time.timeSinceLevelLoad += deltaTime;
			foreach (var script in scripts.Where(s => s.gameObject.activeSelf))
				script.Call("Update");
			while (invokes.Count > 0 && levelToLoad == null)
			{
				var next = invokes.OrderBy(i => i.time).First();
				if (next.time > Time.timeSinceLevelLoad)
					break;
				invokes.Remove(next);
				next.script.Call(next.method);
			}
			if (levelToLoad is int level)
				LoadLevel(level);
		}

		/// <summary>Ends the current scene, with its objects and pending Invokes, and has the host build the given one.</summary>
		public static void LoadLevel(int level)
		{
			levelToLoad = null;
			objects.Clear();
			invokes.Clear();
			Time.timeSinceLevelLoad = 0;
			loadLevel(level);
		}
	}

	public class Transform : Component
	{
		public Vector3 eulerAngles;

		public void Rotate(Vector3 angles)
		{
			eulerAngles = new Vector3(eulerAngles.x + angles.x, eulerAngles.y + angles.y, eulerAngles.z + angles.z);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator -(Vector3 v) { return new Vector3(-v.x, -v.y, -v.z); }
		public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeSinceLevelLoad;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKey(KeyCode key)
		{
			return Engine.keys.Contains(key);
		}
	}

	public static class Application
	{
		/// <summary>Ends the current scene at the end of this frame and has the host build the given one.</summary>
		public static void LoadLevel(int index)
		{
			Console.WriteLine("LoadLevel: " + index);
			Engine.levelToLoad = index;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}
	}

	/// <summary>Saved values, kept in the file at path so that they last between runs.</summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values()
		{
			if (values == null)
				values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			return values;
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Values().TryGetValue(key, out var value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
			File.WriteAllLines(path, values.Select(p => p.Key + "\t" + p.Value));
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, int>();
			File.Delete(path);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Collider : Component { }
	public class Collision { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public void Play() { }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public Color color;
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Scrollbar : Component { }
}

namespace UnityEngine.Advertisements
{
	/// <summary>Stand-in for Unity Ads: not initialized until Initialize is called; prints what it would show.</summary>
	public static class Advertisement
	{
		public static bool isInitialized;

		public static bool IsReady()
		{
			return isInitialized;
		}

		public static void Show()
		{
			Console.WriteLine("Unity Ads: show");
		}

		public static void Initialize(string gameId, bool testMode)
		{
			Console.WriteLine("Unity Ads: initialize " + gameId);
			isInitialized = true;
		}
	}
}
