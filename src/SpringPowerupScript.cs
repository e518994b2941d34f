/*
 * When the player's foot enters the spring's trigger while falling, sets the shared Spring1PowerUp
 * flag and a landed animation; the animation bool clears when the foot leaves.
 */
using UnityEngine;

public class SpringPowerupScript : MonoBehaviour
{
    private Animator anim;

    private void OnEnable()
    {
        anim = GetComponent<Animator>();
    }

    private void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.gameObject.tag == "PlayerFoot")
        {
            if (obj.transform.parent.transform.rigidbody2D.velocity.y < 0)
            {
			    PlatformJumpScript.Spring1PowerUp = true;
                anim.SetBool("PlayerLanded", true);
			}
        }
    }

    private void OnTriggerExit2D(Collider2D obj)
    {
        if (obj.gameObject.tag == "PlayerFoot")
        {
            anim.SetBool("PlayerLanded", false);
        }
    }
}
