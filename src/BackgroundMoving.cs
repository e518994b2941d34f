/*
 * Each frame, once the reference transform is above targetHeight and both the cloud and mountain
 * renderers are off-screen, this turns on the background-objects container.
 */
using UnityEngine;

public class BackgroundMoving : MonoBehaviour {

	public Transform referenceTarget;
	public GameObject bgObjectsStorage;
	public GameObject bgCloud;
	public GameObject bgMountain;
	public GameObject snowParticle;
	public GameObject stars;
	public float incrementFactor;
    public float targetHeight = 379f;
	Vector3 tempPos ;
	// Use this for initialization
	void Start () {
		tempPos=referenceTarget.position;
	}
	
	// Update is called once per frame
	void Update () {
		// There is no latch, so SetActive(true) is called again on every frame the condition
		// holds.
		if (referenceTarget.position.y > targetHeight && bgCloud.renderer.isVisible == false
			&& bgMountain.renderer.isVisible == false) {
			bgObjectsStorage.SetActive (true);
		}
	}
}
