/*
 * Checks the end of a run: a fall below the view, the clean-up of platforms the camera has passed,
 * the game-over screen's score, best and badge, and the screen's buttons and keys. Each test
 * begins with Game.Play, which gives a new engine start reached through the menu. Frames then
 * advance through Run, Until, Fall and Release. Results are read from the level name, the scripts'
 * statics, the PlayerPrefs file and the objects found by name.
 */
using UnityEngine;
using Xunit;
using static Game;

public class GameOverTests
{
	[Fact]
	public void FallPastTheBottomStopsControlAndTheLowerWallEndsTheGame()
	{
		Play();
		// Taken before the fall, so the later check shows that the camera went down after moveCam
		// was set.
		float cameraY = Camera.main.transform.position.y;
		Fall();
		Assert.False(Player.GetComponent<PlatformJumpScript>().enabled);
		Assert.Equal(0.01f, Body.gravityScale);
		Assert.True(Player.GetComponent<Animator>().GetBool("fallingAnim"));
		Assert.True(NewCameraFollow.moveCam);
		Assert.True(Playing("fallingSound"));
		float x = Player.transform.position.x;
		// Half a second of full tilt, 25 frames, must leave x unchanged now that
		// PlatformJumpScript is off.
		Run("tilt 1", "wait 0.5");
		Assert.Equal(x, Player.transform.position.x);
		Assert.True(Camera.main.transform.position.y < cameraY);
		// Until checks once per 0.02 s frame, so 3 seconds allow up to 150 frames.
		Assert.True(Until(() => Level == "gameOver", 3));
	}

	[Fact]
	public void PlatformsTheCameraPassesArePutAwayOrDestroyed()
	{
		Play();
		GameObject platform = ObjectPoolerScript.Instance.GetPooledObject();
		platform.transform.position = new Vector3(-2, 20);
		platform.SetActive(true);
		GameObject breakable = BreakablePlatformObjectPooler.BreakablePlatform.GetPooledObject();
		breakable.transform.position = new Vector3(2, 20);
		GameObject boy = BoyPlatformObjectPooler.Instance.GetPooledObject();
		boy.transform.position = new Vector3(0, 21);
		// The put-away platform may be placed again at once, so it is caught as it goes.
		Assert.True(Until(() => !platform.activeSelf, 2));
		// A destroyed object compares equal to null, so a non-null platform shows that it was put
		// away rather than destroyed.
		Assert.True(platform != null);
		Run("wait 0.1");
		// The breakable and child platforms must both be destroyed within 0.1 s after the plain
		// one went.
		Assert.True(breakable == null && boy == null);
	}

	[Fact]
	public void GameOverShowsScoreAndBestAndTheBadgeOnlyWhenTheScoreReachesTheBest()
	{
		Play();
		// The first game climbs for 0.6 s in all and the second only for the 0.3 s after restart,
		// which is why the second score is checked to be lower.
		Run("wait 0.3");
		Fall();
		Assert.True(Until(() => Level == "gameOver", 3));
		// One frame on the game-over level lets its scripts fill in the texts before they are
		// read.
		Engine.Frame();
		int best = ScoreCalculator.score;
		Assert.Equal(best, PlayerPrefs.GetInt("HighScore", 0));
		Assert.Equal(best.ToString(), Text("score"));
		Assert.Equal(best.ToString(), Text("best"));
		// With the PlayerPrefs emptied, the first score is the best, so the badge must show.
		Assert.True(Shows("newRecord"));

		Run("click restart", "wait 0.3");
		Assert.Equal(best, GameObject.Find("highScoreManager").GetComponent<HighScoreManager>().loaclHighScore);
		Fall();
		Assert.True(Until(() => Level == "gameOver", 3));
		Engine.Frame();
		Assert.True(ScoreCalculator.score < best);
		Assert.Equal(ScoreCalculator.score.ToString(), Text("score"));
		Assert.Equal(best.ToString(), Text("best"));
		Assert.False(Shows("newRecord"));
		Assert.Equal(best, PlayerPrefs.GetInt("HighScore", 0));
	}

	[Fact]
	public void GameOverButtonsAndKeysRestartWithTheScoreAtZeroOrOpenTheMenu()
	{
		foreach (var (command, level) in new[] { ("click restart", "monkeyJump"), ("press Return", "monkeyJump"), ("click menu", "menuScene"), ("press Escape", "menuScene") })
		{
			Play();
			Fall();
			Assert.True(Until(() => Level == "gameOver", 3));
			// One frame on the game-over level comes before the button or key is used.
			Run("wait 0.02", command);
			// 0.04 s allows two frames for the new level to load.
			Assert.True(Until(() => Level == level, 0.04f));
			if (level == "monkeyJump")
				Assert.InRange(ScoreCalculator.score, 0, 9);
		}
	}

	[Fact]
	public void AReleaseAwayFromTheGameOverButtonsChangesNothing()
	{
		Play();
		Fall();
		Assert.True(Until(() => Level == "gameOver", 3));
		// The point is a viewport corner, 24 by 32 pixels on the 480 by 640 screen.
		Release(0.05f, 0.05f);
		Run("wait 0.04");
		Assert.Equal("gameOver", Level);
		// Both buttons still show their up textures, so neither took the press.
		Assert.Equal("menuUp", Texture("menu"));
		Assert.Equal("restartUp", Texture("restart"));
	}
}
