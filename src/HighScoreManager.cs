/*
 * Reads the saved high score, activates shiva the first time the live score passes a nonzero saved
 * score, and writes a higher score to PlayerPrefs when disabled.
 */
using UnityEngine;

public class HighScoreManager : MonoBehaviour 
{
	public int loaclHighScore;
	public GameObject shiva;
	bool executeOnlyOnce;
	// Use this for initialization
	void Start () 
	{
		executeOnlyOnce = true;
		loaclHighScore = PlayerPrefs.GetInt("HighScore",0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// With no saved score the default is 0, so nothing is shown.
		if(loaclHighScore!=0 && ScoreCalculator.score > loaclHighScore && executeOnlyOnce)
		{
			shiva.SetActive(true);
			executeOnlyOnce = false;
		}
	}
	void OnDisable () 
	{
		if(ScoreCalculator.score > loaclHighScore)
		{
			PlayerPrefs.SetInt("HighScore", ScoreCalculator.score);
		}
	}
}
