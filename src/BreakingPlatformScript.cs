/*
 * Breaks a platform on request: callAnim sets the Break animation and a coroutine destroys the
 * platform object half a second later, so Start must already have cached the Animator.
 */
using UnityEngine;
using System.Collections;

public class BreakingPlatformScript : MonoBehaviour {
	
	Animator anim;
	// Use this for initialization
	void Start () {
	
		anim = GetComponent<Animator>();
	}
	
	public void callAnim () {
	
		anim.SetBool("Break", true);
		StartCoroutine(deactivatePlatform());
	}


	IEnumerator deactivatePlatform() {
		
		anim.SetBool("Break", true);
		
		
		yield return new WaitForSeconds(0.5f);
		
		Destroy(this.gameObject);
		
	}
	
}
