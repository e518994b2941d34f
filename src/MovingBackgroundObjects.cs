using UnityEngine;

public class MovingBackgroundObjects : MonoBehaviour {
	public bool moveLeft ;
	public bool moveRight ;
	public bool moveUp;
	public bool moveDown ; 
	public float speed ;
    public Vector3 tempPos;
	// Use this for initialization
	void Start () {
		// Start position kept as the reset point for when the object leaves view.
		tempPos=transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		// Only the first set flag applies, in the order left, right, down, up.
		if (moveLeft) {
			transform.Translate ( -transform.right * speed * Time.deltaTime);
				} 
		else if (moveRight) {
			transform.Translate ( transform.right * speed * Time.deltaTime);
	} else if (moveDown) {
			transform.Translate ( -transform.up * speed * Time.deltaTime);
	} else if (moveUp) {
			transform.Translate ( transform.up * speed * Time.deltaTime);
	}
		// The object must first reach the mirror of its start on the side it moves to.
		if ((moveRight && transform.position.x >= -tempPos.x) || (moveLeft && transform.position.x <= -tempPos.x)){
				// Once off-screen there, the object returns to its start, asks EnablingBGObjects for
				// the next pick, and deactivates itself until enabled again.
				if (!renderer.isVisible){
				transform.position=tempPos;
				EnablingBGObjects.getNextRandomValue=true;
				gameObject.SetActive (false);
				}
		}
}
}
