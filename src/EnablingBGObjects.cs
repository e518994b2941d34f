/*
 * Activates one of two small planets whenever the static getNextRandomValue flag is set, then
 * clears the flag. MovingBackgroundObjects raises it again when a planet finishes its pass
 * off-screen.
 */
using UnityEngine;

public class EnablingBGObjects : MonoBehaviour {
    public GameObject smallplanet1;
	public GameObject smallPlanet2;
	public int randomValue;
	public int tempRandomValue;
	public GameObject secondCamera;
	public static bool getNextRandomValue;
	// Use this for initialization
	void Start () {
		tempRandomValue = 0;
		randomValue = 1;
		getNextRandomValue = true;
		secondCamera.SetActive (true);
	
	}
	
	// Update is called once per frame
	void Update () {
		if (getNextRandomValue) {
			
			// Integer Random.Range excludes the upper bound, so this gives 1 or 2.
			randomValue = Random.Range (1, 3);
			// The value is redrawn until it differs from the last pick, so the planets strictly
			// alternate: 1, 2, 1.
			while (randomValue == tempRandomValue) {
				randomValue = Random.Range (1, 3);
				if (randomValue != tempRandomValue) {
					break;
				}
			}
			switch (randomValue) {
							case 1: 
									smallplanet1.SetActive (true);
									break;
							
							case 2: 
									smallPlanet2.SetActive (true);
									break;
			}
			tempRandomValue = randomValue;
			getNextRandomValue = false;
		} else
            return;
	}
}
