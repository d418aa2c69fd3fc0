using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads a scene of the host's and plays it as the host does; the engine's state is static,
/// so each test starts from nothing saved, no key down and normal time.</summary>
public abstract class Play
{
	protected Play()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		foreach (KeyCode key in System.Enum.GetValues(typeof(KeyCode)))
			Input.SetKey(key, false);
		Time.timeScale = 1;
		Engine.Quit = false;
		Engine.Output.Clear();
	}

	protected static void Load(string scene)
	{
		Engine.Load(scene);
		Engine.Frame();
	}

	protected static void Run(float seconds) => Engine.Run(seconds);
	protected static void Hold(KeyCode key, float seconds)
	{
		Input.SetKey(key, true);
		Run(seconds);
		Input.SetKey(key, false);
	}
	protected static void Press(KeyCode key) => Program.Command("press " + key);
	/// <summary>The player's rising speed 0.2 s after UpArrow goes down, pressed for one frame or
	/// held all along; then 2 s to land.</summary>
	protected static float Rise(bool held)
	{
		Input.SetKey(KeyCode.UpArrow, true);
		Engine.Frame();
		Input.SetKey(KeyCode.UpArrow, held);
		Run(0.2f);
		Input.SetKey(KeyCode.UpArrow, false);
		float rise = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().velocity.y;
		Run(2);
		return rise;
	}
	protected static void Click(string name) => Assert.True(Engine.Click(name), name);
	protected static GameObject Find(string name) => Engine.Scene.FirstOrDefault(g => g.name == name);
	protected static bool Shown(string name) => Find(name)?.activeInHierarchy == true;
	protected static Vector3 At(string name) => Find(name).transform.position;
	protected static string Text(string name) => Find(name).GetComponent<UnityEngine.UI.Text>().text;
	protected static bool Said(string line) => Engine.Output.Contains(line);
	protected static bool On(string name) => Find(name).GetComponent<Collider2D>().enabled;
}
