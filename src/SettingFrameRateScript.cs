using UnityEngine;

public class SettingFrameRateScript : MonoBehaviour {

	public int frameRate = 50;
	// Use this for initialization
	void Start () {
	
		// Asks Unity for this frame rate; it is 50 unless changed in the Inspector.
		Application.targetFrameRate = frameRate;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
