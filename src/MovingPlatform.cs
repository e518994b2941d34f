/*
 * Moves the object back and forth along x at a random speed, heading for a target whose x flips
 * sign on each arrival. Start and OnEnable both aim the target at maxRight at the current height
 * and pick a speed between 0.5 and 3.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour 
{
	public float maxLeft = 0f;
	public float maxRight = 0f;

	public Vector3 targetLeft;
	public Vector3 targetRight;
	public Vector3 target;

	public float speed = 3f;
	
	void Start ()
	{
        target = transform.position;
		target.x = maxRight;
		speed = Random.Range(0.5f,3f);
	}

    void OnEnable ()
    {
        target = transform.position;
		target.x = maxRight;
        speed = Random.Range(0.5f,3f);
    }

	void Update ()
	{
		Vector3 dir = target - transform.position;
		float mag = dir.magnitude;
		dir = dir.normalized;
		float speedTimesDeltaTime = speed * Time.deltaTime;
		// When this frame's step would overshoot, it is cut to the remaining distance and the
		// target reversed; e.g. maxRight 2 makes the next target x -2.
		if (speedTimesDeltaTime > mag) 
		{
			speedTimesDeltaTime = mag;	
			target.x *= -1;
		}
		transform.Translate(dir * speedTimesDeltaTime);
	}
}
