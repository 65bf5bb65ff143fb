// Stands in for the Unity engine: its values, assets, services and devices, done plainly on .NET.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public static class Mathf
	{
		public static float Min(float a, float b) { return Math.Min(a, b); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The maximum is left out.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	// Kept in a plain file in the working directory, as a device keeps them across runs.
	public static class PlayerPrefs
	{
		public const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		internal static void Load()
		{
			// Prefs are read once on first use, and every Set rewrites the whole file; Unity keeps
			// them in platform storage and writes them on Save or on quit.
			prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
					Load();
				return prefs;
			}
		}

		static string Get(string key)
		{
			Prefs.TryGetValue(key, out string value);
			return value;
		}

		static void Set(string key, string value)
		{
			Prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static int GetInt(string key, int defaultValue = 0) { return int.TryParse(Get(key), out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static string GetString(string key, string defaultValue = "") { return Get(key) ?? defaultValue; }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void DeleteAll()
		{
			prefs = new Dictionary<string, string>();
			File.WriteAllText(file, "");
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public enum RuntimePlatform { OSXPlayer, IPhonePlayer, LinuxPlayer }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static event Action quitting;
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
		/// <summary>
		/// This always reports a local network; Unity reports the device's actual connection.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		// No browser here: the address is printed.
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		public static void Quit()
		{
			if (quitting != null)
				quitting();
		}
	}

	public enum KeyCode { R, Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Physics
	{
		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			Engine.ignored.Add((collider1, collider2));
		}
	}

	// No scene view here: gizmos are drawn by printing them.
	public static class Gizmos
	{
		public static Color color;

		public static void DrawSphere(Vector3 center, float radius)
		{
			Console.WriteLine("Gizmos: sphere at " + center + " radius " + radius.ToString(CultureInfo.InvariantCulture) + " " + color);
		}

		public static void DrawIcon(Vector3 center, string name, bool allowScaling)
		{
			Console.WriteLine("Gizmos: icon " + name + " at " + center);
		}
	}

	// Fetches its URL over HTTP at once; texture is null when that fails.
	public class WWW : IDisposable
	{
		public Texture texture;

		/// <summary>
		/// Unity's WWW downloads in the background and is waited on by yielding it; here the
		/// constructor blocks until the download ends.
		/// </summary>
		public WWW(string url)
		{
			try
			{
				using (HttpClient client = new HttpClient())
					texture = new Texture { name = url, bytes = client.GetByteArrayAsync(url).GetAwaiter().GetResult() };
			}
			catch (Exception e)
			{
				Debug.LogError("WWW " + url + ": " + e.Message);
			}
		}

		public void Dispose() { }
	}

	public class AsyncOperation
	{
		internal int scene;
		public bool isDone { get; internal set; }
	}

	public class Texture : Object
	{
		public byte[] bytes;
	}

	public class AudioClip : Object { }

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Collision
	{
		public Collision(Transform transform) { this.transform = transform; }
		public Transform transform { get; }
	}

	// No speaker here: a sound is played by printing it.
	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("Sound: " + gameObject.name);
		}
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Component
	{
		Dictionary<string, AnimationState> states;
		public string playing { get; private set; }

		/// <summary>
		/// Any name creates a state on demand; Unity gives null for a clip the Animation lacks.
		/// </summary>
		public AnimationState this[string name]
		{
			get
			{
				if (states == null)
					states = new Dictionary<string, AnimationState>();
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}

		/// <summary>
		/// Play only records the name and accepts any clip; Unity's Play returns false and plays
		/// nothing for a clip the Animation lacks.
		/// </summary>
		public void Play(string animation) { playing = animation; }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}
}
