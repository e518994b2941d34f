/*
 * Handles input on the end-of-game screen: Escape goes to menuScene, Enter or Return restarts
 * monkeyJump, and the menu and restart GUI buttons show pressed textures on mouse down and act on
 * release.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {

	public GUITexture menuButton, restartButton, saveButton;
	public Texture menuUp, menuDown, restartUp, restartDown, saveDown, saveUp;
	/// <summary>
	/// saveConfirmed is static, so it is shared by every instance and survives scene loads; Start
	/// clears it each time this component starts.
	/// </summary>
	public static bool saveConfirmed = false, executeSavingOnlyOnce;
	// Use this for initialization
	void Start () {
	
		saveConfirmed = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKey(KeyCode.Escape)) {
			
			Application.LoadLevel("menuScene");
		}
		
		if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return)) {
			
			Application.LoadLevel("monkeyJump");
		}

		if (Input.GetMouseButtonDown(0)) {

			if (menuButton.HitTest(Input.mousePosition)) {
				
				menuButton.texture = menuDown;
			}
			else if (restartButton.HitTest(Input.mousePosition)) {

				restartButton.texture = restartDown;
			}

		} 

		if (Input.GetMouseButtonUp(0)) {
			
			if (menuButton.HitTest(Input.mousePosition)) {
				
				Application.LoadLevel("menuScene");
			}
			else if (restartButton.HitTest(Input.mousePosition)) {
				
				Application.LoadLevel("monkeyJump");
			}

			// Both buttons go back to their up textures on any release, even one made away from
			// them.
			menuButton.texture = menuUp;
			restartButton.texture = restartUp;
		}
	}
	
}
