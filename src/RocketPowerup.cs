/*
 * Reacts when the player or the player's foot collider enters the rocket's trigger while falling.
 * It sets the shared static PlatformJumpScript.RocketPowerUp flag and a PlayerLanded animator
 * bool, and exiting or disabling clears that bool.
 */
using UnityEngine;

public class RocketPowerup : MonoBehaviour
{
    private Animator anim;

    private void OnEnable()
    {
        anim = GetComponent<Animator>();
    }

    private void OnTriggerEnter2D(Collider2D obj)
    {
        //Player Foot Rocket Entering
        if (obj.gameObject.tag == "PlayerFoot")
        {
            // The foot collider's parent carries the Rigidbody2D, and only downward velocity
            // counts, so rising through the rocket does nothing.
            if (obj.transform.parent.transform.rigidbody2D.velocity.y < 0)
            {
                PlatformJumpScript.RocketPowerUp = true;
                anim.SetBool("PlayerLanded", true);
            }
        }
        //Player Rocket Entering
        else if (obj.gameObject.tag == "Player")
        {
            if (obj.transform.rigidbody2D.velocity.y < 0)
            {
		        // The player's own collider must also be above the rocket's centre, so a falling
		        // body passing below it is ignored.
		        if(obj.transform.position.y > transform.position.y)
		        {		    
            		PlatformJumpScript.RocketPowerUp = true;
            		anim.SetBool("PlayerLanded", true);
		        }
            }
        }
    }

    private void OnTriggerExit2D(Collider2D obj)
    {
        //Player Foot Rocket Exiting
        if (obj.gameObject.tag == "PlayerFoot")
        {
            anim.SetBool("PlayerLanded", false);
        }
        //Player Rocket Exiting
        else if (obj.gameObject.tag == "Player")
        {
            if (obj.transform.rigidbody2D.velocity.y < 0)
            {
		        if(obj.transform.position.y > transform.position.y)
		        {		    
                	anim.SetBool("PlayerLanded", false);
                }
            }
        }
    }

    //sets the Rocket off if the player breaks
    private void OnDisable()
    {
        anim.SetBool("PlayerLanded", false);
    }
}
