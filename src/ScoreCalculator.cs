/*
 * Scores height climbed: each frame the player stands higher than its best recorded y, score grows
 * by scoreIncrement (forced to 9 in Start) and that height becomes the new mark. score is static,
 * so the results screen can read it after the scene changes.
 */
using UnityEngine;

public class ScoreCalculator : MonoBehaviour {

	public Transform player;
	public TextMesh scoreText;
	public static int score;
	public int scoreIncrement;
	float initialYPos;
	float tempYPos;

	// Use this for initialization
	void Start () {
	
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		initialYPos = player.position.y;
		scoreIncrement = 9;
		score = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
		tempYPos = player.position.y;

		if (tempYPos > initialYPos)
		{
			initialYPos = tempYPos;
			score += scoreIncrement;
		}

		scoreText.text = string.Empty + score;
	}
}
