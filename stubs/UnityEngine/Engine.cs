// A stand-in for the Unity engine: the frame loop that the host calls, with time, input, scene loading,
// PlayerPrefs and the application. A routine that yields a WWW holds up the frame until the answer is in, so
// that the frames, which take no real time here, don't outrun the game's requests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		// The host's builder for each level, run by Application.LoadLevel.
		public static Action[] levels;
		// Until Application.Quit.
		public static bool running = true;
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static int levelToLoad = -1;
		static readonly List<(IEnumerator body, float until, int frame)> routines = new List<(IEnumerator, float, int)>();
		static int frameCount;
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			GameObject[] live = objects.Where(o => o.activeInHierarchy).ToArray();
			MonoBehaviour[] scripts = live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour script in scripts)
				script.awoken = script.awoken || Send(script, "Awake");
			foreach (MonoBehaviour script in scripts)
				script.started = script.started || Send(script, "Start");
			foreach (Rigidbody body in live.Select(o => o.rigidbody).Where(b => b != null))
			{
				body.velocity.y -= 9.81f * Time.deltaTime;
				body.transform.position += body.velocity * Time.deltaTime;
			}
			foreach (MonoBehaviour script in scripts)
				Send(script, "Update");
			var waiting = routines.ToArray();
			routines.Clear();
			foreach (var routine in waiting)
			{
				if (routine.frame == frameCount || Time.time < routine.until)
					routines.Add(routine);
				else
					Resume(routine.body);
			}
			foreach (MonoBehaviour script in scripts)
				Send(script, "LateUpdate");
			foreach (MonoBehaviour script in scripts)
				Send(script, "OnGUI");
			foreach (GameObject gone in destroyed)
				Remove(gone.transform);
			destroyed.Clear();
			Input.keysDown.Clear();
			Input.mouseDown = false;
			Input.touches = new Touch[0];
			if (levelToLoad >= 0)
			{
				objects.Clear();
				routines.Clear();
				Application.loadedLevel = levelToLoad;
				levelToLoad = -1;
				levels[Application.loadedLevel]();
			}
		}

		// Runs a routine up to its next yield; it is resumed in a later frame, once its wait is over.
		internal static void Resume(IEnumerator body)
		{
			try
			{
				if (!body.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				return;
			}
			object wait = body.Current;
			(wait as WWW)?.Wait();
			routines.Add((body, Time.time + ((wait as WaitForSeconds)?.seconds ?? 0), frameCount));
		}

		// Calls a script's message (Awake, Start, Update, ...) if it has one and its object is active;
		// an exception is printed and the frame goes on.
		static bool Send(MonoBehaviour script, string message)
		{
			if (!script.gameObject.activeInHierarchy)
				return false;
			var key = (script.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method))
				messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try
			{
				method?.Invoke(script, null);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
			return true;
		}

		static void Remove(Transform gone)
		{
			gone.parent = null;
			objects.Remove(gone.gameObject);
			foreach (Transform child in gone.children.ToArray())
				Remove(child);
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = Engine.Step;
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// What the host sets for the next frame.
	public static class Input
	{
		public static readonly HashSet<string> keysDown = new HashSet<string>();
		public static bool mouseDown;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static bool GetKeyDown(string name)
		{
			return keysDown.Contains(name);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}
	}

	public enum TouchScreenKeyboardType { Default }

	public class TouchScreenKeyboard
	{
		// The keyboard last opened, which the host types into.
		public static TouchScreenKeyboard opened;
		public string text;
		public bool done;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
		{
			return opened = new TouchScreenKeyboard { text = text };
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Console.WriteLine("Vibrate");
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		// The setting UNITY_PERSISTENT_DATA_PATH chooses the folder.
		public static readonly string persistentDataPath = Directory.CreateDirectory(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d", "DealForSpeed")).FullName;

		// After the current frame the old objects are gone and the level's builder runs.
		public static void LoadLevel(int index)
		{
			Engine.levelToLoad = index;
		}

		public static void Quit()
		{
			Engine.running = false;
			PlayerPrefs.Save();
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	// Kept in memory, loaded from and saved to a file in Application.persistentDataPath.
	public static class PlayerPrefs
	{
		static readonly string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
		static readonly Dictionary<string, object> values = File.Exists(path)
			? File.ReadAllLines(path).Select(line => line.Split('\t', 3)).Where(part => part.Length == 3).ToDictionary(part => part[1], part =>
				part[0] == "i" ? int.Parse(part[2]) : part[0] == "f" ? float.Parse(part[2], CultureInfo.InvariantCulture) : (object)part[2])
			: new Dictionary<string, object>();

		public static void Save()
		{
			File.WriteAllLines(path, values.Select(v => (v.Value is int ? "i" : v.Value is float ? "f" : "s") + "\t" + v.Key + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
		}

		static T Get<T>(string key, T defaultValue)
		{
			return values.TryGetValue(key, out object value) && value is T found ? found : defaultValue;
		}

		public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
	}
}
