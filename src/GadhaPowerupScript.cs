/*
 * When a collider tagged Player enters this trigger, it sets the static GadhaPowerUp flag on
 * PlatformJumpScript and hides this pickup.
 */
using UnityEngine;

public class GadhaPowerupScript : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D obj) 
	{
		if(obj.gameObject.tag == "Player")
        {
			PlatformJumpScript.GadhaPowerUp = true;
			gameObject.SetActive(false);
        }
	}
	
	
}
