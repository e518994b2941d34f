/*
 * Checks play on the jump level: the launch, steering, wrapping at the screen's sides, the moving
 * platforms, and the spawn line that rises ahead of the player. It also checks the difficulty
 * steps, bounces on each kind of platform, one-time score bonuses, the spacing of power-ups, the
 * score's rate and saving, and the celebration for a beaten best. Each test starts with Game.Play
 * and usually places a pooled copy under the player with Game.Drop, reading the highest upward
 * speed or the score afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class PlayTests
{
	[Fact]
	public void PlayerIsLaunchedSteersWrapsAndMovingPlatformsGoBackAndForth()
	{
		Play();
		Run("wait 0.5");
		// 0.8 s after the level loaded, the launch has carried the player above y = 10.
		Assert.True(Player.transform.position.y > 10);
		float x = Player.transform.position.x;
		Run("tilt 1", "wait 0.2");
		Assert.True(Player.transform.position.x > x + 0.4f);
		// Just past the right edge, so one frame must wrap the player to the left side.
		Player.transform.position = new Vector3(2.71f, Player.transform.position.y);
		Run("wait 0.02");
		Assert.True(Player.transform.position.x < -2.6f);

		GameObject moving = MovingPlatformObjectPooler.MovingPlatforms.GetPooledObject();
		moving.transform.position = new Vector3(0, -20);
		moving.SetActive(true);
		// The moving platform must reach x = 1.25 and come back below 0, each within 3 seconds.
		Assert.True(Until(() => moving.transform.position.x > 1.249f, 3));
		Assert.True(Until(() => moving.transform.position.x < 0, 3));
	}

	[Fact]
	public void PlatformsSpawnOnARisingLineAheadOfThePlayer()
	{
		Play();
		var spawner = GameObject.Find("instantiation").GetComponent<InstantiationScript>();
		float line = spawner.initialYPos;
		// The launch is over once the player falls; the spawn line is checked after that.
		Assert.True(Until(() => Body.velocity.y < 0, 8));
		Run("wait 0.5");
		Assert.True(spawner.initialYPos > line + 40);
		Assert.Contains(GameObject.FindGameObjectsWithTag("Platform"), p => p.transform.position.y > Player.transform.position.y + 5);
	}

	[Fact]
	public void PassingTheHeightThresholdStepsTheDifficultyAndRaisesItByTwenty()
	{
		Play();
		var spawner = GameObject.Find("instantiation").GetComponent<InstantiationScript>();
		for (int step = 1; step <= 11; step++)
		{
			// The player is put one unit past the threshold. The threshold starts at 20, so step 1
			// gives 40 and step 11 gives 240.
			Player.transform.position = new Vector3(0, spawner.deltaDistanceIncrementValue + 1);
			Engine.Frame();
			Assert.Equal(20 + 20 * step, spawner.deltaDistanceIncrementValue);
			if (step == 1)
				Assert.Equal(0.9, spawner.maxY, 3);
			if (step == 9)
				Assert.Equal((2.1, 1, 8), (System.Math.Round(spawner.maxY, 3), spawner.minMoving, spawner.maxMoving));
		}
		Assert.Equal((2.38f, 2.38f, 0), (spawner.minY, spawner.maxY, spawner.minNormal));
	}

	[Fact]
	public void PlayerBouncesFallingOntoAPlatformButNotRisingThroughIt()
	{
		Play();
		// Dropped from 0.7 above at −1, a plain platform gives an upward speed of exactly 8.
		Assert.Equal(8, Drop(ObjectPoolerScript.Instance.GetPooledObject(), -20));
		Assert.True(Playing("jumpSound"));
		// Rising at 3 from 0.7 below, the player passes through, and no bounce lifts the speed
		// above 3.
		Assert.True(Drop(ObjectPoolerScript.Instance.GetPooledObject(), -20, from: -0.7f, speed: 3) <= 3);
	}

	[Fact]
	public void BreakablePlatformBreaksUnderAFallingPlayerAndIsGoneHalfASecondLater()
	{
		Play();
		GameObject breakable = BreakablePlatformObjectPooler.BreakablePlatform.GetPooledObject();
		// The bounce comes in FixedUpdate, so one physics step has slowed it when the frame ends.
		Assert.InRange(Drop(breakable, 200, seconds: 0.1f), 7.8f, 8);
		Assert.True(breakable.GetComponent<Animator>().GetBool("Break"));
		// 0.4 s after the drop the platform is still there, and by 0.6 s it is destroyed.
		Run("wait 0.3");
		Assert.True(breakable != null);
		Run("wait 0.2");
		Assert.True(breakable == null);
	}

	[Fact]
	public void ChildPlatformAddsOneHundredOnce()
	{
		Play();
		int before = ScoreCalculator.score;
		// Three seconds allow repeated bounces, yet the score rises by exactly 100.
		Drop(BoyPlatformObjectPooler.Instance.GetPooledObject(), -20, seconds: 3);
		Assert.Equal(before + 100, ScoreCalculator.score);
	}

	[Fact]
	public void SpringRocketAndDonkeyLaunchThePlayerAndALadduAddsFiveHundredOnce()
	{
		Play();
		// Each copy goes 2 units lower than the last, because earlier copies stay active where
		// they were put.
		Assert.Equal(20, Drop(SpringPlatformPooler.SpringInstance.GetPooledObject(), -20));
		Assert.Equal(20, Drop(RocketObjectPooler.RocketInstance.GetPooledObject(), -22));
		Assert.Equal(25, Drop(GadhaObjectPooler.GadhaInstance.GetPooledObject(), -24));
		GameObject laddu = LadduObjectPooler.LadduInstance.GetPooledObject();
		int before = ScoreCalculator.score;
		Drop(laddu, -26, seconds: 2);
		Assert.Equal(before + 500, ScoreCalculator.score);
		// The laddu's child is hidden once taken, and disabling and enabling the copy shows it
		// again.
		Assert.False(laddu.transform.GetChild(0).gameObject.activeSelf);
		laddu.SetActive(false);
		laddu.SetActive(true);
		Assert.True(laddu.transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void PooledPowerUpsKeepFifteenUnitsApartAndRocketsTen()
	{
		Play();
		// No gravity at 15 upward for 1000 frames, 20 s, climbs 300 units through many spawns.
		Body.gravityScale = 0;
		Body.velocity = new Vector2(0, 15);
		var placed = new HashSet<(string, float)>();
		for (int frame = 0; frame < 1000; frame++)
		{
			Engine.Frame();
			// Only platforms with a child carry a power-up, and each is recorded once by name and
			// height.
			foreach (GameObject p in GameObject.FindGameObjectsWithTag("Platform").Where(p => p.transform.childCount > 0))
				placed.Add((p.name, p.transform.position.y));
		}
		var order = placed.OrderBy(p => p.Item2).ToList();
		Assert.True(order.Count >= 4);
		for (int i = 1; i < order.Count; i++)
			Assert.True(order[i].Item2 - order[i - 1].Item2 >= (order[i].Item1 == "rocketPlatform" ? 10 : 15) - 0.01f);
	}

	[Fact]
	public void ScoreAddsNineEachFrameAtANewHeightAndTheBestIsSavedAsTheLevelEnds()
	{
		Play();
		int before = ScoreCalculator.score;
		Run("wait 0.1");
		// 0.1 s is 5 frames, and 5 × 9 = 45.
		Assert.Equal(before + 45, ScoreCalculator.score);
		Assert.Equal(ScoreCalculator.score.ToString(), Text("score"));
		Run("press Escape", "wait 0.02", "click menu", "wait 0.02");
		Assert.Equal("menuScene", Level);
		Assert.Equal(ScoreCalculator.score, PlayerPrefs.GetInt("HighScore", 0));
	}

	[Fact]
	public void CelebrationShowsOnceWhenASavedBestIsBeatenAndNotOnAFirstGame()
	{
		Play();
		Assert.False(Until(() => Shows("shiva"), 2));
		Engine.End();
		PlayerPrefs.DeleteAll();
		// At nine points a frame, Play's 0.3 s wait of 15 frames can give 135, which beats the
		// saved 100.
		PlayerPrefs.SetInt("HighScore", 100);
		Play(keepPrefs: true);
		Assert.True(Shows("shiva"));
		// The celebration hides within 2.1 s and then does not come back.
		Assert.True(Until(() => !Shows("shiva"), 2.1f));
		Assert.False(Until(() => Shows("shiva"), 2));
	}
}
