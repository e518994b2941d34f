/*
 * This trigger ends a run when the player enters it while NewCameraFollow.moveCam is false. It
 * moves downWall2 ten units below itself, freezes the player's jumping, starts the falling
 * animation and sound, and switches the camera to falling mode. Plain platforms touching it are
 * deactivated, and animated or child platforms are destroyed.
 */
using UnityEngine;
public class DestructorScript : MonoBehaviour 
{
	public float initailYPos;
	public bool checkForChangeInPosition;
	public Transform downWall2;
	Vector3 tempPos;
	
	void Start () 
	{
		initailYPos = transform.position.y;
		checkForChangeInPosition = false;
	}
	void Update () 
	{
		// This latches true once the object leaves its starting height and is never reset here.
		if(!checkForChangeInPosition)
			checkForChangeInPosition = (initailYPos != transform.position.y);
	}
	void OnTriggerEnter2D(Collider2D obj)
	{  
		// Checking moveCam makes this run only once, since the block sets it.
		if(obj.gameObject.tag == "Player" && NewCameraFollow.moveCam == false) 
		{
			tempPos = transform.position;
			tempPos.y -=10;
			downWall2.position = tempPos;
			obj.GetComponent<PlatformJumpScript>().enabled = false;
			obj.GetComponent<Animator>().SetBool("fallingAnim" ,true);
			NewCameraFollow.moveCam = true;
			obj.rigidbody2D.gravityScale = 0.01f;
			SingletonSoundScript.PlayFalling=true;
			
		}
		if(obj.gameObject.tag == "Platform")
		obj.gameObject.SetActive(false);
		if(obj.gameObject.tag == "PlatformWithAnimation" || obj.gameObject.tag == "PlatformWithChild")
		Destroy(obj.gameObject);
	}
}
