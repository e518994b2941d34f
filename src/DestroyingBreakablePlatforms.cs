/*
 * Destroys this object once its world height reaches zero or less, checked each frame after all
 * updates.
 */
using UnityEngine;

public class DestroyingBreakablePlatforms : MonoBehaviour
{	
	void LateUpdate ()
	{
		if (transform.position.y <= 0f)
			Destroy(gameObject);
	}
}
