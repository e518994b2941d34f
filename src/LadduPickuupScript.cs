using UnityEngine;

public class LadduPickuupScript : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D obj) 
	{
		if(obj.gameObject.tag == "Player")
		{
			ScoreCalculator.score = ScoreCalculator.score + 500;	//Extra 500 points if player picks up the laddu:-)
			// Hiding the laddu at once stops a second trigger adding 500.
			gameObject.SetActive(false);
		}
	}
}
