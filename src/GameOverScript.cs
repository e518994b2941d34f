/*
 * Clears the static GameOver flag at start and loads the gameOver scene on any frame after another
 * script sets it.
 */
using UnityEngine;
public class GameOverScript : MonoBehaviour 
{
	public static bool GameOver;
	public GUIText gameOverText;
	public GUIText currentScore;
	public GUIText highScore;
	void Start () 
	{
		GameOver = false;
		gameOverText.text = string.Empty;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameOver) 
			Application.LoadLevel("gameOver");
	}
}
