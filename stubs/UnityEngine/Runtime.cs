// Stands in for the engine (UnityEngine): time, input, saved values, assets, sound, logging,
// the application, the animator and sprites. Sounds are written out as "sound: NAME".
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float fixedDeltaTime = Engine.FrameTime;
		/// <summary>The frame's time times timeScale; inside FixedUpdate the fixed step.</summary>
		public static float deltaTime => Engine.inFixedStep ? fixedDeltaTime : Engine.FrameTime * timeScale;
		/// <summary>Scaled seconds since the start.</summary>
		public static float time => (float)Engine.now;
	}

	public enum KeyCode { None, LeftArrow, RightArrow, UpArrow, DownArrow, F, P }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		/// <summary>Host-side: a key goes down or up; it counts as pressed on the next frame that runs.</summary>
		public static void SetKey(KeyCode key, bool isDown)
		{
			if (isDown && held.Add(key))
				down.Add(key);
			else if (!isDown)
				held.Remove(key);
		}

		internal static void EndFrame() => down.Clear();

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static float GetAxis(string axis)
			=> axis == "Horizontal" ? (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0) : 0;
	}

	/// <summary>Kept in memory for the life of the process.</summary>
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
		/// <summary>Host-side: every saved value.</summary>
		public static IEnumerable<KeyValuePair<string, int>> All => values;
	}

	public class AudioClip : Object { }

	public static class Resources
	{
		/// <summary>No asset files are shipped: each name loads a blank placeholder.</summary>
		public static T Load<T>(string path) where T : Object, new() => new T { name = path };
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);
		public void PlayOneShot(AudioClip clip, float volumeScale) => Engine.Print("sound: " + clip.name);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print(message.ToString());
		public static void LogWarning(object message) => Engine.Print(message.ToString());
		public static void LogError(object message) => Engine.Print(message.ToString());
	}

	public static class Application
	{
		public static int loadedLevel => SceneManagement.SceneManager.loaded;
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
		public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
		public static void Quit() => Engine.Quit = true;
	}

	public class Animator : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public void SetBool(string name, bool value) => values[name] = value;
		public void SetFloat(string name, float value) => values[name] = value;
		public bool GetBool(string name) => values.TryGetValue(name, out var v) && (bool)v;
		public float GetFloat(string name) => values.TryGetValue(name, out var v) ? (float)v : 0f;
	}

	public class SpriteRenderer : Behaviour { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>The registry of scene builders, by name and build index (the order they are added in).</summary>
	public static class SceneManager
	{
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static int loaded = -1;

		/// <summary>Host-side: registers a scene builder at the next build index.</summary>
		public static void AddScene(string name, Action build) => scenes.Add((name, build));

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadScene(string name) => Engine.pendingLoad = name;
		public static void LoadScene(int index) => Engine.pendingLoad = index;

		internal static void Build(object scene)
		{
			loaded = scene is int i ? i : scenes.FindIndex(s => s.name == (string)scene);
			if (loaded < 0 || loaded >= scenes.Count)
				throw new ArgumentException("Scene '" + scene + "' is not in the build settings.");
			Engine.Print("scene loaded: " + scenes[loaded].name);
			scenes[loaded].build();
		}
	}
}
