/*
 * Moves the player: FixedUpdate tests a small circle at groundCheck against four layer masks to
 * set the platform flags, and Update bounces the player up at jumpForceY whenever it is falling
 * onto a platform. Static power-up flags set elsewhere are consumed in Update, each launching the
 * player and setting an animator flag that a coroutine clears later. Sounds are requested through
 * SingletonSoundScript's static Play flags.
 */
using System.Collections;
using UnityEngine;

public class PlatformJumpScript : MonoBehaviour {

	public bool grounded;
	public bool onBreakablePlatform;
	public bool onSpringPlatfomrm;
	public bool onChildPlatform;
	public Transform groundCheck;
	public LayerMask whatIsGround, breakablePlatform, powerUpPlatform, childPlatform;
	public float jumpForceX;
	public float upSpeed;
	Vector3 pos;
	float groundRadius = 0.12f;
	Vector2 forceVec;

	public float jumpForceY = 8f, jumpXMultiplier = 5f;
	Vector3 scale;
	public bool jump;
	/// <summary>
	/// These statics are shared and outlive scene loads, so Start resets all of them but FirstJump.
	/// </summary>
	public static bool FirstJump = false;
	public static bool Spring1PowerUp, RocketPowerUp, GadhaPowerUp, fallingAnim;
	Animator anim;
	bool stopAnimationBool;
	Collider2D col;
	BreakingPlatformScript scriptObj;
	RocketPowerup rocketScript;
	// Use this for initialization
	void Start () {
		
		scale = transform.localScale;
		anim = GetComponent<Animator>();

		Spring1PowerUp = false;
		RocketPowerUp = false;
		GadhaPowerUp = false;
		fallingAnim = false;
		stopAnimationBool = false;
	
		// The opening launch comes in two steps: 20 upward now, then 10 more added after 0.2
		// seconds in startAnim.
		rigidbody2D.velocity = new Vector2(0, 20);
		anim.SetTrigger("startAnim");
		StartCoroutine(startAnim());

		SingletonSoundScript.PlayFalling = false;
		SingletonSoundScript.PlayJump = false;
		SingletonSoundScript.PlayPowerup = false;
		forceVec = new Vector2(0, 1500);

		if (SingletonSoundScript.Instance.fallingSource.isPlaying)
		{
			SingletonSoundScript.Instance.fallingSource.Stop();
		}

	}
	
	IEnumerator startAnim() {
	
		yield return new WaitForSeconds (0.2f);
		rigidbody2D.velocity += new Vector2 (0, 10);
	}

	void FixedUpdate() {

		grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
		onBreakablePlatform = Physics2D.OverlapCircle(groundCheck.position, groundRadius, breakablePlatform);
		onSpringPlatfomrm = Physics2D.OverlapCircle(groundCheck.position, groundRadius, powerUpPlatform);
		onChildPlatform = Physics2D.OverlapCircle(groundCheck.position, groundRadius, childPlatform);
		
		if (onBreakablePlatform)
		{
			// A breakable platform bounces the player only while falling, outside spring and
			// rocket boosts, and only if the hit collider is tagged PlatformWithAnimation;
			// BreakingPlatformScript then destroys it half a second later.
			if (rigidbody2D.velocity.y < 0)
			{
				if (!Spring1PowerUp && !RocketPowerUp)
				{
					
					col = Physics2D.OverlapCircle(groundCheck.position, groundRadius, breakablePlatform);
					
					if (col.transform.tag == "PlatformWithAnimation")
					{
						
						rigidbody2D.velocity = new Vector2(0, jumpForceY);
						SingletonSoundScript.PlayJump = true;
						scriptObj = col.gameObject.GetComponent<BreakingPlatformScript>();
						scriptObj.callAnim();
						onBreakablePlatform = false;
					}
				}
			}
		}

		anim.SetFloat("Velocity", upSpeed);
		anim.SetBool("grounded", grounded);
	}
	
	// Update is called once per frame
	void Update () {
		
		// After any boost, the power-up animator flags are cleared once upward speed drops below
		// 10.
		if (stopAnimationBool)
		{
			if (rigidbody2D.velocity.y < 10)
			{

				anim.SetBool("powerup1", false);
				anim.SetBool("powerup2", false);
				anim.SetBool("gadha", false);
				stopAnimationBool = false;
			}
		}

		if (fallingAnim)
		{
			anim.SetBool("fallingAnim", true);
		}

		if (RocketPowerUp)
		{
			anim.SetBool("powerup2", true);
			
			//upward velocity will decrease after some time, and more the velocity, more the force, longer will be the action
			rigidbody2D.velocity = new Vector2(0, 20);
			// addMoreForce only clears animator flags after one second; the lift itself comes from
			// the velocity set above.
			StartCoroutine(addMoreForce());
			
			stopAnimationBool = true;
			RocketPowerUp = false;
			
			SingletonSoundScript.PlayPowerup = true;
		}
		
		if (Spring1PowerUp)
		{
			
			anim.SetBool("powerup1", true);
			
			//upward velocity will decrease after some time, and more the velocity, more the force, longer will be the action
			rigidbody2D.velocity = new Vector2(0, 20);
			StartCoroutine(stopAnimation());
			
			stopAnimationBool = true;
			Spring1PowerUp = false;
			
			SingletonSoundScript.PlayPowerup = true;
			
		}
		
		if (GadhaPowerUp)
		{
			// The Gadha boost launches at 25, stronger than the 20 of the other two.
			rigidbody2D.velocity = new Vector2(0, 25);
			anim.SetTrigger("gadha");
			
			StartCoroutine(makeGadhaAnimFalse());
			
			stopAnimationBool = true;
			GadhaPowerUp = false;
			
			SingletonSoundScript.PlayPowerup = true;
			
		}

		// upSpeed reaches the animator's Velocity parameter on the next FixedUpdate.
		upSpeed = rigidbody2D.velocity.y;

		pos = transform.position;
		
		// Crossing x 2.7 places the player at -2.69 and the reverse, just inside the far edge so
		// it does not wrap straight back.
		if (transform.position.x >= 2.7f)
		{
			pos.x = -2.69f;
			transform.position = pos;
		}
		else if (transform.position.x <= -2.7f)
		{
			pos.x = 2.69f;
			transform.position = pos;
		}
		
		
		//positive for right (forward motion)
		//negative for left (backward motion)
		if (Input.GetAxis("Horizontal") > 0)
		{

			flipLeft();
			// Example: axis 1, jumpXMultiplier 5 and a 0.02 s frame move pos 0.1 right, and the
			// Lerp at 0.5 moves the player half of that, 0.05.
			pos.x += Input.GetAxis("Horizontal") * jumpXMultiplier * Time.deltaTime;
			
			transform.position = Vector3.Lerp(transform.position, pos, 0.5f);
			
		}
		
		if (Input.GetAxis("Horizontal") < 0)
		{
			
			flipRight();
			pos.x += Input.GetAxis("Horizontal") * jumpXMultiplier * Time.deltaTime;
			
			transform.position = Vector3.Lerp(transform.position, pos, 0.5f);
			
		}

		if (grounded)
		{
			if (rigidbody2D.velocity.y < 0)
			{
				// Both power-up flags were cleared above if they were set, so this condition holds
				// whenever it is reached.
				if (!Spring1PowerUp || !RocketPowerUp)
				{
					rigidbody2D.velocity = new Vector2(0, jumpForceY);
					
					SingletonSoundScript.PlayJump = true;
				}
			}
		}

		// Child platforms give the same bounce, tested separately because they have their own
		// layer mask.
		if (onChildPlatform)
		{
			if (rigidbody2D.velocity.y < 0)
			{
				if (!Spring1PowerUp || !RocketPowerUp)
				{
					rigidbody2D.velocity = new Vector2(0, jumpForceY);
					
					SingletonSoundScript.PlayJump = true;
				}
			}
		}

	}
	
	
	void flipRight() {
		
		scale.x = 1f;
		transform.localScale = scale;
	}
	
	void flipLeft() {
		
		scale.x = -1f;
		transform.localScale = scale;
	}

	IEnumerator addMoreForce() {
		
		yield return new WaitForSeconds(1);
		
		anim.SetBool("powerup1", false);
		anim.SetBool("powerup2", false);
	}
	
	IEnumerator stopAnimation() {
		
		yield return new WaitForSeconds(0.5f);
		
		anim.SetBool("powerup1", false);
		anim.SetBool("powerup2", false);
	}
	
	/// <summary>
	/// Clears the gadha parameter 0.75 seconds after a Gadha boost.
	/// </summary>
	IEnumerator makeGadhaAnimFalse() {
		
		yield return new WaitForSeconds (0.75f);
		
		anim.SetBool("gadha", false);
	}
}
