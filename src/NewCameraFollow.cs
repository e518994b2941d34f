/*
 * Eases the camera toward a point deltaHeight above the player once the player is maxDeltaHeight
 * above the camera. After DestructorScript sets moveCam, it follows without that check, so it also
 * tracks a falling player.
 */
using UnityEngine;

public class NewCameraFollow : MonoBehaviour 
{
	public Transform player;
	float followSpeed;
	public float maxDeltaHeight = 3.0f;
	public float deltaHeight = 1.5f;
	Vector3 tempCameraPos;
	Vector3 cameraPos;
	Vector3 velocity = new Vector3(0,-1,0);
	public float diffHeight;
	public float minDeltaHeight;

	public static bool moveCam;

	void Start () 
	{
		tempCameraPos = transform.position;
		followSpeed = 6.75f;
		moveCam = false;
	}
	void Update () 
	{
		tempCameraPos.y = player.position.y;
		diffHeight = tempCameraPos.y - transform.position.y;
		// Example: camera at 0 and player at 3.2 gives diff 3.2, so the target is 4.7.
		if(diffHeight >= maxDeltaHeight)
		{
			tempCameraPos.y += deltaHeight;
			transform.position = Vector3.SmoothDamp(transform.position,tempCameraPos, ref velocity, 0.1275f);
		}
		if(moveCam)
		{
			// If the branch above also ran, the target is the player plus twice deltaHeight.
			tempCameraPos.y += deltaHeight;
			transform.position = Vector3.SmoothDamp(transform.position,tempCameraPos, ref velocity, 0.125f);
		}
	}
}
