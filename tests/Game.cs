using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state, the scripts' statics and the PlayerPrefs file outlast a test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's commands and looks at the level as a player would.</summary>
static class Game
{
	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Assert.True(Program.Command(command, TextWriter.Null), command);
	}

	/// <summary>Runs frames until the condition holds or the seconds pass; whether it held.</summary>
	public static bool Until(Func<bool> condition, float seconds)
	{
		for (int frame = 0; frame < seconds / 0.02f; frame++)
		{
			if (condition()) return true;
			Engine.Frame();
		}
		return condition();
	}

	public static string Level => Application.loadedLevelName;

	/// <summary>A new start, with PlayerPrefs empty unless kept, that has reached the menu.</summary>
	public static void Menu(bool keepPrefs = false)
	{
		Engine.End();
		if (!keepPrefs) PlayerPrefs.DeleteAll();
		Levels.Start();
		Assert.True(Until(() => Level == "menuScene", 4));
		Engine.Frame();
	}

	/// <summary>The play level, 0.3 s in: the launch's second push is done.</summary>
	public static void Play(bool keepPrefs = false)
	{
		Menu(keepPrefs);
		Run("press Return");
		Assert.True(Until(() => Level == "monkeyJump", 1));
		Run("wait 0.3");
	}

	public static GameObject Player => GameObject.FindGameObjectWithTag("Player");
	public static Rigidbody2D Body => Player.GetComponent<Rigidbody2D>();
	public static string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;
	public static bool Shows(string name) => GameObject.Find(name) != null;
	public static string Texture(string name) => UnityEngine.Object.FindObjectsOfType<GUITexture>().First(t => t.name == name).texture.name;
	public static bool Playing(string clip) => UnityEngine.Object.FindObjectsOfType<AudioSource>().Any(s => s.isPlaying && s.clip.name == clip);

	/// <summary>The mouse goes down and up at a point of the screen, in viewport units.</summary>
	public static void Release(float x, float y)
	{
		Engine.MousePosition = new Vector3(x * Screen.width, y * Screen.height);
		Engine.MouseDown = true;
		Engine.Frame();
		Engine.MouseUp = true;
		Engine.Frame();
	}

	/// <summary>
	/// Puts the copy at height y, where nothing else is, and the player just above it falling (or
	/// as given); the highest upward speed of the player over the seconds that follow.
	/// </summary>
	public static float Drop(GameObject copy, float y, float seconds = 0.2f, float from = 0.7f, float speed = -1)
	{
		copy.transform.position = new Vector3(0, y);
		copy.SetActive(true);
		Player.transform.position = new Vector3(0, y + from);
		Body.velocity = new Vector2(0, speed);
		float top = speed;
		for (int frame = 0; frame < seconds / 0.02f; frame++)
		{
			Engine.Frame();
			top = Math.Max(top, Body.velocity.y);
		}
		return top;
	}

	/// <summary>The player put on the destructor under the camera's view, falling.</summary>
	public static void Fall()
	{
		Player.transform.position = GameObject.Find("destructor").transform.position;
		Body.velocity = new Vector2(0, -5);
		Engine.Frame();
	}
}
