/*
 * Sets the playAnimation bool on this object's Animator when a PlayerFoot trigger lands from
 * above, and clears it when that foot leaves.
 */
using UnityEngine;

public class StandardPlatformAnimationScript : MonoBehaviour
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
            // The foot's parent Rigidbody2D must be moving downward; an upward pass through the
            // trigger leaves the animation off.
            if (obj.transform.parent.transform.rigidbody2D.velocity.y<0)
            {
                anim.SetBool("playAnimation", true);   
            }
        }
	}

	void OnTriggerExit2D(Collider2D obj) 
	{
		if(obj.gameObject.tag == "PlayerFoot")
        {
            anim.SetBool("playAnimation", false);
        }
	}
}
