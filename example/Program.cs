/*
 * Drives the game from standard input, one command per line: pressing a key, clicking a named
 * on-screen button, tilting, changing focus or waiting. Every command except tilt and show runs
 * one or more frames of Engine. The loop stops when input ends or a frame sets Engine.Quitting,
 * and Engine.End then disables and discards every object.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The host's part: loads the first level and runs frames from the commands read one a line, until
/// the input ends or the game quits.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.LevelLoaded = level => Console.WriteLine("level " + level);
		Levels.Start();
		string line;
		while (!Engine.Quitting && (line = Console.ReadLine()) != null)
			if (!Command(line.Trim(), Console.Out))
				Console.WriteLine("unknown command: " + line.Trim());
		Engine.End();
	}

	/// <summary>Runs one command; false when it is not known.</summary>
	public static bool Command(string line, TextWriter output)
	{
		// The line splits into at most two parts, so a button name keeps any inner spaces. A blank
		// line gives no words and falls to the default, which accepts it.
		string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		float number;
		switch (words.Length > 0 ? words[0] : "")
		{
			case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number):
				// Time is counted in 0.02-second frames: "wait 1" runs 50, a negative wait runs
				// none, and a quit partway through stops early.
				for (int frames = (int)Math.Round(number / 0.02f); frames > 0 && !Engine.Quitting; frames--)
					Engine.Frame();
				return true;
			// Enum.TryParse also accepts plain numbers; IsDefined turns away those that name no
			// key. The key stays down for this one frame only, since Frame clears Keys.
			case "press" when Enum.TryParse(argument, out KeyCode key) && Enum.IsDefined(key):
				Engine.Keys.Add(key);
				Engine.Frame();
				return true;
			case "click":
				// Only buttons on active objects are searched, so a button under a hidden parent
				// is reported as an unknown command.
				GUITexture button = Array.Find(UnityEngine.Object.FindObjectsOfType<GUITexture>(), t => t.name == argument);
				if (button == null)
					return false;
				// Viewport position times screen size is the screen point that HitTest maps back
				// to the button's centre.
				Engine.MousePosition = new Vector3(button.transform.position.x * Screen.width, button.transform.position.y * Screen.height);
				Engine.MouseDown = true;
				Engine.Frame();
				// The mouse-up frame runs only if the mouse-down frame did not quit the game.
				Engine.MouseUp = !Engine.Quitting;
				if (Engine.MouseUp)
					Engine.Frame();
				return true;
			case "tilt" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number):
				// Unlike keys, the tilt is not cleared by Frame and holds until changed; "tilt 3"
				// becomes 1.
				Engine.Horizontal = Math.Clamp(number, -1, 1);
				return true;
			case "focus" when argument == "on" || argument == "off":
				Engine.Focus(argument == "on");
				Engine.Frame();
				return true;
			case "show":
				Show(output);
				return true;
			default:
				return words.Length == 0;
		}
	}

	/// <summary>Prints the level, its text, its pictures, the sounds playing and where each visible thing is.</summary>
	static void Show(TextWriter output)
	{
		output.WriteLine("level " + Application.loadedLevelName);
		foreach (GUIText text in UnityEngine.Object.FindObjectsOfType<GUIText>())
			output.WriteLine("text " + text.name + ": " + text.text);
		foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType<TextMesh>())
			output.WriteLine("text " + text.name + ": " + text.text);
		foreach (GUITexture texture in UnityEngine.Object.FindObjectsOfType<GUITexture>())
			output.WriteLine("texture " + texture.name + ": " + texture.texture?.name);
		foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType<AudioSource>())
			if (source.isPlaying)
				output.WriteLine("sound " + source.clip.name);
		foreach (Renderer renderer in UnityEngine.Object.FindObjectsOfType<Renderer>())
			output.WriteLine(string.Format(CultureInfo.InvariantCulture, "object {0} ({1:0.00}, {2:0.00})",
				renderer.name, renderer.transform.position.x, renderer.transform.position.y));
	}
}
