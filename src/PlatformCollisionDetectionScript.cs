/*
 * Marks the player grounded whenever it collides with the object carrying this component.
 */
using UnityEngine;

public class PlatformCollisionDetectionScript : MonoBehaviour {


	void OnCollisionEnter2D(Collision2D obj) {
	
		if (obj.gameObject.tag == "Player")
		{
			obj.gameObject.GetComponent<PlatformJumpScript>().grounded = true;
			return;
		}

	}
}
