/*
 * A Player-tagged object entering this trigger sets the game-over flag.
 */
using UnityEngine;
public class GaneshFalling : MonoBehaviour 
{
	void OnTriggerEnter2D(Collider2D obj)
	{
		if(obj.gameObject.tag == "Player")
		{
			GameOverScript.GameOver = true;
		}
	}
}
