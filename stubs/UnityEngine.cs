// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement).
// Unity is not part of this project and is not rebuilt: this file holds only the members that the
// game and the example host call, enough to run them in one console process. Objects, components,
// PlayerPrefs and coroutines on game time work for real; a sprite is only a name, a sound a flag,
// and nothing is drawn. PlayerLoop is the host's side: it drives frames as the Unity player would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	// No pixels: a sprite is its name.
	public class Sprite
	{
		public string name;
	}

	public class Material
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Transform
	{
		public Vector3 position;
	}

	public class GameObject
	{
		// The objects of the current scene, in the order they were made.
		internal static List<GameObject> all = new List<GameObject>();

		public string name;
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		// As in Unity, a new component is woken (Awake) as soon as it is added.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				PlayerLoop.behaviours.Add(behaviour);
				PlayerLoop.Call(behaviour, "Awake");
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return all.Find(o => o.active && o.name == name);
		}
	}

	public class Component
	{
		public GameObject gameObject;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		// In the order the components were added.
		public T[] GetComponents<T>() where T : Component
		{
			return gameObject.components.OfType<T>().ToArray();
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Resume(routine);
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Material material = new Material();
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Resources
	{
		// The art is not in the project: every path loads a blank sprite named by that path.
		public static T Load<T>(string path) where T : Sprite, new()
		{
			return new T { name = path };
		}

		public static void UnloadUnusedAssets()
		{
		}
	}

	public static class Input
	{
		static bool released;
		static Vector3 position;

		public static Vector3 mousePosition
		{
			get { return position; }
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && released;
		}

		// Host: the mouse button is released at screen pixel (x, y), origin bottom left; seen for
		// the next frame only.
		public static void Release(float x, float y)
		{
			position = new Vector3(x, y, 0f);
			released = true;
		}

		internal static void EndFrame()
		{
			released = false;
		}
	}

	public static class Screen
	{
		// Set by the host; the reference layout by default.
		public static int width = 600;
		public static int height = 1024;
	}

	public static class Time
	{
		public static float deltaTime
		{
			get { return 1f / 60f; }
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
		}

		public static string GetString(string key)
		{
			return values.TryGetValue(key, out object value) && value is string text ? text : "";
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		// Host: the file the preferences are read from now, and written to by Save. One line a
		// key: name, type and value, separated by tabs.
		public static void UseFile(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] part = line.Split('\t', 3);
				values[part[0]] = part[1] == "int" ? int.Parse(part[2]) : part[2];
			}
		}

		public static void Save()
		{
			if (file == null) return;
			File.WriteAllLines(file, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : "string") + "\t" + v.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Console.WriteLine("[Handheld] vibrate");
		}
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Console.WriteLine("[Application] open URL " + url);
		}
	}

	// The host's side of the engine: the player loop. Unity calls Awake, Start, Update and
	// OnApplicationQuit by name, private or not, and so does this.
	public static class PlayerLoop
	{
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static List<KeyValuePair<IEnumerator, double>> waiting = new List<KeyValuePair<IEnumerator, double>>();
		static double time;

		// A clean scene: no objects, no coroutines, no input, time 0, the reference screen, and
		// the ad SDK not started. PlayerPrefs are kept (DeleteAll empties them).
		public static void Reset()
		{
			GameObject.all.Clear();
			behaviours.Clear();
			started.Clear();
			waiting.Clear();
			time = 0;
			Input.EndFrame();
			Screen.width = 600;
			Screen.height = 1024;
			Maio.Reset();
		}

		// One frame: Start for the behaviours not yet started, Update, then the coroutines whose
		// wait has ended by this frame's game time.
		public static void Frame()
		{
			time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (started.Add(behaviour)) Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (behaviour.gameObject.activeSelf) Call(behaviour, "Update");
			}
			Input.EndFrame();
			Predicate<KeyValuePair<IEnumerator, double>> isDue = w => w.Value <= time + 1e-6;
			List<KeyValuePair<IEnumerator, double>> due = waiting.FindAll(isDue);
			waiting.RemoveAll(isDue);
			foreach (KeyValuePair<IEnumerator, double> routine in due)
			{
				Resume(routine.Key);
			}
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
			{
				Frame();
			}
		}

		// The player quits: OnApplicationQuit, then PlayerPrefs are saved.
		public static void Quit()
		{
			foreach (MonoBehaviour behaviour in behaviours)
			{
				Call(behaviour, "OnApplicationQuit");
			}
			PlayerPrefs.Save();
		}

		// Runs a coroutine up to its next yield; it goes on in the first frame whose game time has
		// reached the end of its wait.
		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				waiting.Add(new KeyValuePair<IEnumerator, double>(routine, time + (wait == null ? 0 : wait.seconds)));
			}
		}

		internal static void Call(MonoBehaviour behaviour, string method)
		{
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null) info.Invoke(behaviour, null);
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : Component
	{
	}

	public class Image : Component
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Only this scene is in the project: the request is printed.
		public static void LoadScene(string sceneName)
		{
			Console.WriteLine("[SceneManager] load scene " + sceneName);
		}
	}
}
