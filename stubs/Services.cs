// Stand-in for Unity's built-in components and services that the scripts call: colliders,
// renderer, audio, camera, Time, Input, PlayerPrefs, Debug, Application, Physics layers and
// Social (no sign-in service exists here, so it answers false).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		internal virtual float Radius { get { return 0.5f; } }
	}

	/// <summary>Every overlap test is a sphere around the object's position.</summary>
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override float Radius { get { return radius; } }
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		internal override float Radius { get { return radius; } }
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>Keeps what it was told; nothing sounds.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool isPlaying;
		public AudioClip lastOneShot;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public class Camera : Behaviour
	{
		/// <summary>The camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go == null ? null : go.camera;
			}
		}
		public static Camera mainCamera { get { return main; } }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly List<Touch> touches = new List<Touch>();
		static readonly Dictionary<int, Vector2> held = new Dictionary<int, Vector2>();
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		internal static void Reset() { touches.Clear(); held.Clear(); keysUp.Clear(); }
		internal static void Set(int fingerId, Vector2 position) { held[fingerId] = position; }
		internal static void Lift(int fingerId) { held.Remove(fingerId); }

		/// <summary>Turns what the host holds into this frame's touches and their phases.</summary>
		internal static void BeginFrame()
		{
			List<Touch> next = new List<Touch>();
			foreach (Touch t in touches)
			{
				if (t.phase == TouchPhase.Ended) continue;
				Touch n = t;
				if (held.TryGetValue(t.fingerId, out Vector2 p))
				{
					n.phase = p.x == t.position.x && p.y == t.position.y ? TouchPhase.Stationary : TouchPhase.Moved;
					n.position = p;
				}
				else n.phase = TouchPhase.Ended;
				next.Add(n);
			}
			foreach (KeyValuePair<int, Vector2> h in held)
				if (!next.Exists(t => t.fingerId == h.Key))
					next.Add(new Touch { fingerId = h.Key, position = h.Value, phase = TouchPhase.Began });
			touches.Clear();
			touches.AddRange(next);
		}
	}

	/// <summary>In memory; Load and Save keep it in a plain text file, as a phone keeps it.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(file, lines);
		}

		/// <summary>For the host: reads the file if there is one, and makes Save write to it.</summary>
		public static void Load(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				int eq = line.LastIndexOf('=');
				if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static void Quit() { Engine.quit = true; }
	}

	/// <summary>Layers let the host keep enemy bullets from hitting enemies.</summary>
	public static class Physics
	{
		static readonly HashSet<int> ignored = new HashSet<int>();
		public static void IgnoreLayerCollision(int layer1, int layer2) { ignored.Add(Math.Min(layer1, layer2) * 32 + Math.Max(layer1, layer2)); }
		internal static bool Ignored(int a, int b) { return ignored.Contains(Math.Min(a, b) * 32 + Math.Max(a, b)); }
		internal static void Reset() { ignored.Clear(); }
	}

	/// <summary>No sign-in service exists here: authentication and reports answer false.</summary>
	public static class Social
	{
		public static ILocalUser localUser { get; } = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
		public static void ShowLeaderboardUI() { Debug.Log("No leaderboard service here."); }

		sealed class LocalUser : ILocalUser
		{
			public string userName { get { return ""; } }
			public string id { get { return ""; } }
			public bool underage { get { return false; } }
			public void Authenticate(Action<bool> callback) { callback(false); }
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		string userName { get; }
		string id { get; }
		bool underage { get; }
		void Authenticate(Action<bool> callback);
	}
}
