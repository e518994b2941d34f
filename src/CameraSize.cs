using UnityEngine;
public class CameraSize : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		// Fixes the main camera at 3:4 width to height in Awake, before any Start runs.
		Camera.main.aspect = 0.75f;
	}
}
