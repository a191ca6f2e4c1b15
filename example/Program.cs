// The start of Deal For Speed: does the engine's part (the engine itself is the stand-in in stubs/UnityEngine).
// It builds the menu (level 0) and the drive (level 1) in code (Levels.cs), starts at level 0 and runs the game
// from commands, one a line, typed or piped in, until the input ends or the game quits.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Load(0);
		string line;
		// The loop ends when the game quits or the input runs out, and the prefs are saved either
		// way.
		while (Engine.running && (line = Console.ReadLine()) != null)
			Run(line);
		PlayerPrefs.Save();
	}

	public static void Load(int level)
	{
		Engine.levels = new Action[] { Levels.Menu, Levels.Drive };
		Engine.running = true;
		Application.LoadLevel(level);
		Engine.Frame();
	}

	// frames N | key escape|left|right | click NAME [N] | touch left|right | type TEXT | show
	// A key, click, touch or typed text is given to the next frame, which the command runs.
	public static void Run(string command)
	{
		// Only the first space splits, so "type Bartholomew the Third" keeps all three words in
		// rest.
		string[] words = command.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "frames":
				if (!int.TryParse(rest, out int count))
					goto default;
				// Stops early if a frame quits the game; a zero or negative count runs no frames.
				for (int i = count; i > 0 && Engine.running; i--)
					Engine.Frame();
				return;
			case "key":
				Input.keysDown.Add(rest);
				break;
			case "click":
				string[] target = rest.Split(' ');
				// N counts from 1 among active objects of that name; an N that is not a number
				// gives index -1, which finds no object.
				GameObject thing = Engine.objects.Where(o => o.name == target[0] && o.activeInHierarchy).ElementAtOrDefault(target.Length > 1 ? (int.TryParse(target[1], out int nth) ? nth - 1 : -1) : 0);
				if (thing == null)
				{
					Console.WriteLine("no " + rest + " on the screen");
					return;
				}
				Input.mousePosition = UnityEngine.Camera.main.WorldToScreenPoint(thing.transform.position);
				Input.mouseDown = true;
				break;
			case "touch":
				// Any word but left touches at three quarters of the width.
				Input.touches = new[] { new Touch { position = new Vector2(rest == "left" ? Screen.width / 4 : Screen.width * 3 / 4, Screen.height / 2), phase = TouchPhase.Stationary } };
				break;
			case "type":
				if (TouchScreenKeyboard.opened == null)
				{
					Console.WriteLine("no keyboard is open");
					return;
				}
				TouchScreenKeyboard.opened.text = rest;
				TouchScreenKeyboard.opened.done = true;
				break;
			case "show":
				Console.WriteLine("level " + Application.loadedLevel);
				foreach (GameObject shown in Engine.objects.Where(o => o.activeInHierarchy))
				{
					// A TextMesh counts only while its renderer shows; otherwise any GUIText is
					// printed.
					string text = shown.renderer != null && shown.renderer.enabled ? shown.GetComponent<TextMesh>()?.text : null;
					text = text ?? shown.guiText?.text;
					if (!string.IsNullOrWhiteSpace(text))
						Console.WriteLine(shown.name + ": " + text);
				}
				return;
			default:
				Console.WriteLine("commands: frames N, key NAME, click NAME [N], touch left|right, type TEXT, show");
				return;
		}
		Engine.Frame();
	}
}
