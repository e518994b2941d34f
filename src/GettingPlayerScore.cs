/*
 * Shows the finished run's score and the stored HighScore on the results screen, and turns on the
 * new-record marker when the score ties or beats it.
 */
using UnityEngine;

public class GettingPlayerScore : MonoBehaviour {

	TextMesh scoreText;
	public TextMesh highScoreText;
	public GameObject newRecordTexture;
	public int highScore;
	// Use this for initialization
	void Awake () {
		
		scoreText = gameObject.GetComponent<TextMesh>();
		highScore = PlayerPrefs.GetInt ("HighScore", 0);
	}

	void Start() {

		scoreText.text = string.Empty + ScoreCalculator.score;

		// A tie counts as a record, e.g. score 500 against a stored 500.
		if (ScoreCalculator.score >= highScore)
		{
			highScoreText.text = string.Empty + ScoreCalculator.score;
			newRecordTexture.SetActive(true);
		}
		else
		{
			highScoreText.text = string.Empty + highScore;
		}
	}
	
	
}
