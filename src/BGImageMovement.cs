using UnityEngine;

public class BGImageMovement : MonoBehaviour {
    public float speed ;
	public float targetHeight=379f;
	Vector3 tempPos;
	// Use this for initialization
	void Start () {	}
	
	// Update is called once per frame
	void Update () {
		// Scrolls down only while above targetHeight, then stops for good.
		if(transform.localPosition.y>targetHeight)
		{
		transform.Translate( -transform.up * speed * Time.deltaTime);
		}
	}
}
