/*
 * Gives a one-time 100-point bonus per platform: when the player leaves this trigger while
 * PlatformJumpScript reports onChildPlatform, the next Update plays both giftGiven animations and
 * adds to the shared ScoreCalculator.score.
 */
using UnityEngine;

public class ChildPlatformScript : MonoBehaviour {

	Animator childAnim, childScoreAnim;
	bool playerLanded;
	PlatformJumpScript playerObj;
	bool executeOnlyOnce;
	// Use this for initialization
	void Start () {
	
		executeOnlyOnce = true;
		// A child named scoreSprite supplies the score animator; any other child supplies
		// childAnim, and the last such child wins.
		for(int i = 0; i<transform.childCount; i++)
		{
			if (transform.GetChild(i).name == "scoreSprite")
			{
				childScoreAnim = transform.GetChild(i).GetComponentInChildren<Animator>();
			}
			else
			{
				childAnim = transform.GetChild(i).GetComponentInChildren<Animator>();
			}
		}

		playerObj = GameObject.FindGameObjectWithTag("Player").GetComponent<PlatformJumpScript>();

		playerLanded = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (playerLanded && executeOnlyOnce)
		{
			childAnim.SetBool("giftGiven", true);
			childScoreAnim.SetBool("giftGiven", true);
			ScoreCalculator.score += 100;

			playerLanded = false;
			executeOnlyOnce = false;
		}
		else if (!executeOnlyOnce)
		{
			childScoreAnim.SetBool("giftGiven", false);
		}
	}

	void OnTriggerExit2D(Collider2D obj) {
	
		if ((obj.gameObject.tag == "Player") && playerObj.onChildPlatform)
		{
			playerLanded = true;
			return;
		}

	}
}
