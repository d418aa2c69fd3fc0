/*
 * Runs the game from the console. Main registers the scenes, loads the scene named by the first
 * argument (Level1 if there is none) and runs one frame. It then feeds each line of standard input
 * to Command until Engine.Quit is set or the input ends. Command drives the engine through Input,
 * Engine and SendMessage, and Show prints texts, shown UI objects, the time scale, the player and
 * the saved prefs.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads the scene named on the command line, then plays it from commands on standard input, one a
/// line, until the input ends or the game quits.
/// </summary>
public static class Program
{
	/// <summary>
	/// These are the tags whose active objects Show prints as "shown"; objects with any other tag
	/// are reported only through their Text.
	/// </summary>
	static readonly string[] uiTags = { "ShowOnPause", "ShowOnFinish", "NewHighScore", "PlayAnAd", "ShowOnExtraLives", "Howtoplay",
		"Let'sPlay", "Completed", "ObjectSymbol", "Parsys", "Challenge1", "Challenge2", "Challenge3", "Challenge4", "Challenge5",
		"Challenge6", "Challenge7", "Challenge8", "Challenge9" };

	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.Load(args.Length > 0 ? args[0] : "Level1");
		// One frame runs before any command is read, so the scene has already had a frame when the
		// first command acts on it.
		Engine.Frame();
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Command(string line)
	{
		// RemoveEmptyEntries collapses repeated spaces, so "  hold   F " gives the two words
		// "hold" and "F".
		string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0 || word[0].StartsWith("#"))
			return;
		switch (word[0])
		{
			// A command missing its argument throws IndexOutOfRangeException on word[1]; an
			// unknown key name throws from Key.
			case "hold": Input.SetKey(Key(word[1]), true); break;
			case "release": Input.SetKey(Key(word[1]), false); break;
			// The key is held down for exactly one Engine.Frame and then released.
			case "press":
				Input.SetKey(Key(word[1]), true);
				Engine.Frame();
				Input.SetKey(Key(word[1]), false);
				break;
			// Parsing with the invariant culture reads "0.5" as one half whatever the machine's
			// locale.
			case "wait": Engine.Run(float.Parse(word[1], CultureInfo.InvariantCulture)); break;
			case "click":
				if (!Engine.Click(word[1]))
					Console.WriteLine("no enabled button " + word[1]);
				break;
			case "send":
				// Only the first active object with that name receives the message; inactive
				// objects with the same name are skipped.
				var target = Engine.Scene.FirstOrDefault(g => g.name == word[1] && g.activeInHierarchy);
				if (target == null)
					Console.WriteLine("no active object " + word[1]);
				else
					target.SendMessage(word[2], word.Length > 3 ? word[3] : null);
				break;
			case "show": Show(); break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	static KeyCode Key(string name) => (KeyCode)Enum.Parse(typeof(KeyCode), name);

	static void Show()
	{
		foreach (var g in Engine.Scene)
		{
			var text = g.GetComponent<Text>();
			if (text != null)
				Console.WriteLine($"  text {g.name}: {(text.enabled && g.activeInHierarchy ? "shown" : "hidden")} \"{text.text}\"");
			if (g.activeInHierarchy && uiTags.Contains(g.tag))
				Console.WriteLine($"  shown {g.name} ({g.tag})");
		}
		Console.WriteLine("  timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		var player = GameObject.FindGameObjectWithTag("Player");
		// If no live object is tagged Player, the line prints "gone" instead of a position.
		Console.WriteLine("  player " + (player == null ? "gone" : player.transform.position.ToString()));
		Console.WriteLine("  prefs " + string.Join(", ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
	}
}
