/*
 * Checks the start-up logo and the menu level. Its buttons and keys open play, help and credits,
 * and the help and credits levels go back to the menu. The sound and music switches are saved
 * through PlayerPrefs and read again on the next start. Every test but the first begins with
 * Game.Menu, which ends the engine, starts the levels and waits until the menu has loaded.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void LogoShowsThenHidesAndTheMenuLoadsTwoSecondsLater()
	{
		Engine.End();
		Levels.Start();
		// 1.4 s is 70 frames after the start.
		Run("wait 1.4");
		Assert.True(Shows("logo"));
		Run("wait 0.2");
		Assert.False(Shows("logo"));
		Run("wait 1.8");
		// At 3.4 s the first level is still shown, and by 3.6 s the menu has loaded.
		Assert.Equal(Levels.First, Level);
		Run("wait 0.2");
		Assert.Equal("menuScene", Level);
	}

	[Fact]
	public void PlayEnterHelpAndCreditsOpenTheirLevels()
	{
		Menu();
		// Viewport point (0.5, 0.6) is pixel (240, 384), where the play button lies.
		Engine.MousePosition = new Vector3(0.5f * Screen.width, 0.6f * Screen.height);
		Engine.MouseDown = true;
		Engine.Frame();
		Assert.Equal("playDown", Texture("play"));
		Engine.MouseUp = true;
		Engine.Frame();
		Assert.Equal("playUp", Texture("play"));
		// The load follows the release by 0.46 to 0.52 s.
		Run("wait 0.46");
		Assert.Equal("menuScene", Level);
		Run("wait 0.06");
		Assert.Equal("monkeyJump", Level);
		foreach (var (command, level) in new[] { ("press Return", "monkeyJump"), ("click help", "helpScene"), ("click credits", "aboutScene") })
		{
			Menu();
			Run(command, "wait 0.6");
			Assert.Equal(level, Level);
		}
	}

	[Fact]
	public void SoundAndMusicButtonsSwitchTheChoiceThatEscapeSavesForTheNextStart()
	{
		Menu();
		Assert.True(Playing("menuSound"));
		Run("click sound", "click music", "wait 0.04");
		Assert.True(SingletonSoundScript.SoundStop && SingletonSoundScript.MusicStop);
		Assert.Equal("soundOff", Texture("sound"));
		Assert.Equal("musicOff", Texture("music"));
		Assert.False(Playing("menuSound"));
		// Escape quits and saves the choices. With both stopped, each key is saved as 0, and the
		// default of 1 makes a missing key fail the check.
		Run("press Escape");
		Assert.True(Engine.Quitting);
		Assert.Equal(0, PlayerPrefs.GetInt("soundStop", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("musicStop", 1));

		// keepPrefs keeps the saved file, so the next start must read both choices back.
		Menu(keepPrefs: true);
		Assert.True(SingletonSoundScript.SoundStop && SingletonSoundScript.MusicStop);
		Assert.Equal("soundOff", Texture("sound"));
		Assert.False(Playing("menuSound"));
		Run("click music", "wait 0.04");
		Assert.Equal("musicOn", Texture("music"));
		Assert.True(Playing("menuSound"));
	}

	[Fact]
	public void BackButtonAndEscapeReturnFromHelpAndCredits()
	{
		foreach (string button in new[] { "help", "credits" })
			foreach (string back in new[] { "click back", "press Escape" })
			{
				Menu();
				Run("click " + button, "wait 0.04");
				Assert.NotEqual("menuScene", Level);
				Run(back, "wait 0.04");
				Assert.Equal("menuScene", Level);
			}
	}

	[Fact]
	public void AReleaseAwayFromEveryButtonChangesNothing()
	{
		Menu();
		// A press and release at a corner of the screen, away from every button.
		Release(0.05f, 0.05f);
		Run("wait 0.6");
		Assert.Equal("menuScene", Level);
		Assert.False(SingletonSoundScript.SoundStop || SingletonSoundScript.MusicStop);
		Assert.Equal("soundOn", Texture("sound"));
		Run("click help", "wait 0.04");
		Release(0.05f, 0.05f);
		Run("wait 0.04");
		Assert.Equal("helpScene", Level);
		Assert.Equal("backUp", Texture("back"));
	}
}
