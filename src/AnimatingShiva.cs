/*
 * Sets the AnimateShiva animator flag as soon as the object starts, then a coroutine deactivates
 * the whole object two seconds later.
 */
using System.Collections;
using UnityEngine;

public class AnimatingShiva : MonoBehaviour {

	Animator anim;
	// Use this for initialization
	void Start () {
	
		anim = GetComponent<Animator>();
		StartCoroutine(startAnimation());
	}

	IEnumerator startAnimation() {

		anim.SetBool("AnimateShiva", true);
		yield return new WaitForSeconds(2);
		gameObject.SetActive(false);
	}
}
