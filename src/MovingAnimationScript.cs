/*
 * Drives the playMovingAnim bool on this object's Animator from a trigger tagged PlayerFoot. The
 * bool is set when the foot enters while its parent is falling, and cleared when the foot leaves.
 */
using UnityEngine;

public class MovingAnimationScript : MonoBehaviour 
{
	private Animator anim;

	void OnEnable ()
	{
		anim = GetComponent<Animator> ();
	}

	void OnTriggerEnter2D(Collider2D obj) 
	{
		if(obj.gameObject.tag == "PlayerFoot")
        {
            // Only a negative y velocity on the foot's parent body counts, so passing up through
            // the platform does not start the animation.
            if (obj.transform.parent.transform.rigidbody2D.velocity.y < 0)
            {
                anim.SetBool("playMovingAnim", true);   
            }
        }
	}

	void OnTriggerExit2D(Collider2D obj) 
	{
		if(obj.gameObject.tag == "PlayerFoot")
        {
            anim.SetBool("playMovingAnim", false);
        }
	}
}
