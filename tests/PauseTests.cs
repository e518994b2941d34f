/*
 * Checks the pause screen, which stops time, music and sounds, and its play, restart and menu
 * buttons, which leave it. It also checks that losing focus pauses, which sound plays on which
 * level, and the background that switches on past a height. A last test covers the camera aspect,
 * frame rate and sleep setting. Each test starts with Game.Play and sets the sound flags,
 * positions and velocities directly.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Game;

public class PauseTests
{
	[Fact]
	public void PauseStopsTimeMusicAndSoundsAndPlayRestartAndMenuLeaveIt()
	{
		Play();
		SingletonSoundScript.PlayPowerup = true;
		Run("wait 0.04");
		Assert.True(Playing("powerupSound") && Playing("inGameSound"));
		Run("click pause");
		// Time.deltaTime is 0.02 × timeScale, so at a timeScale of 0 a frame moves nothing and the
		// player must stay at this point.
		Vector3 at = Player.transform.position;
		Run("wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shows("pauseGuiStuff"));
		Assert.False(Playing("inGameSound") || Playing("powerupSound"));
		Assert.Equal(at, Player.transform.position);
		Run("click play", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shows("pauseGuiStuff"));
		Assert.True(Playing("powerupSound") && Playing("inGameSound"));
		Assert.NotEqual(at, Player.transform.position);

		GameObject player = Player;
		// Escape opens the pause screen, and one frame later its restart button can be clicked.
		Run("press Escape", "wait 0.02", "click restart", "wait 0.02");
		// The old player is destroyed and compares equal to null, while a new one has taken its
		// tag.
		Assert.True(player == null && Player != null);
		Assert.Equal(1, Time.timeScale);
		Run("press Escape", "wait 0.02", "click menu", "wait 0.02");
		Assert.Equal("menuScene", Level);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LosingFocusPausesRegainingItDoesNotAndTheIconsFollowTheChoice()
	{
		Play();
		// Focus comes back before any frame, yet the game stays paused.
		Run("focus off", "focus on", "wait 0.1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shows("pauseGuiStuff"));
		Assert.Equal("soundOn", Texture("sound"));
		Assert.Equal("musicOn", Texture("music"));
		// Setting the flags directly shows that the icons follow the stored choice within one
		// frame.
		SingletonSoundScript.SoundStop = SingletonSoundScript.MusicStop = true;
		Run("wait 0.02");
		Assert.Equal("soundOff", Texture("sound"));
		Assert.Equal("musicOff", Texture("music"));
	}

	[Fact]
	public void MusicPlaysOnlyInPlayAndAMutedSoundWaitsUntilSoundIsOn()
	{
		Play();
		Assert.True(Playing("inGameSound"));
		Assert.False(Playing("menuSound"));
		SingletonSoundScript.SoundStop = true;
		// A plain platform 0.7 below a falling player makes it bounce, which would play the jump
		// sound if sound were on.
		Drop(ObjectPoolerScript.Instance.GetPooledObject(), -20);
		Assert.False(Playing("jumpSound"));
		SingletonSoundScript.SoundStop = false;
		Run("wait 0.04");
		Assert.True(Playing("jumpSound"));
		Fall();
		Assert.True(Until(() => Level == "gameOver", 3));
		Engine.Frame();
		Assert.False(Playing("inGameSound") || Playing("menuSound"));
	}

	[Fact]
	public void PastHeight379TheBackgroundStoreSwitchesOnThePlanetsTakeTurnsAndTheImageStops()
	{
		Play();
		Body.gravityScale = 0;
		Body.velocity = new Vector2(0, 0);
		// With no gravity and no speed, the player stays at 370, below the 379 at which the store
		// appears.
		Player.transform.position = new Vector3(0, 370);
		Run("wait 1");
		Assert.False(Shows("bgObjectsStorage"));
		Player.transform.position = new Vector3(0, 400);
		Assert.True(Until(() => Shows("bgObjectsStorage"), 1));
		var turns = new List<string>();
		var seen = new HashSet<int>();
		// 600 frames are 12 seconds.
		for (int frame = 0; frame < 600; frame++)
		{
			Engine.Frame();
			GameObject planet = GameObject.Find("smallPlanet1") ?? GameObject.Find("smallPlanet2");
			if (planet != null && (turns.Count == 0 || turns[^1] != planet.name))
			{
				turns.Add(planet.name);
				// Precision 1 compares after rounding to one decimal place, so each planet starts
				// within about 0.05 of x = 3 or −3.
				Assert.Equal(planet.name == "smallPlanet1" ? 3 : -3, planet.transform.position.x, 1);
			}
			// A planet that starts out of view crosses it before it resets.
			if (planet != null && planet.renderer.isVisible)
				seen.Add(turns.Count);
		}
		Assert.True(turns.Count >= 4);
		// Every turn but possibly the last must have been seen in view at least once.
		Assert.True(seen.Count >= turns.Count - 1);
		Assert.InRange(GameObject.Find("bgImage").transform.position.y, 378.95f, 379);
	}

	[Fact]
	public void CameraAspectFrameRateAndTheScreenKeptAwakeInPlay()
	{
		// Other values are set first, so the checks show that the play level sets them itself.
		Application.targetFrameRate = -1;
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		Play();
		// 480 / 640 = 0.75.
		Assert.Equal(0.75f, Camera.main.aspect);
		Assert.Equal(50, Application.targetFrameRate);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}
}
