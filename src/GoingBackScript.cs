/*
 * Returns to menuScene when Escape is held or the mouse is released over the back button.
 */
using UnityEngine;

public class GoingBackScript : MonoBehaviour {

	public GUITexture backButton;
	public Texture backUp, backDown;
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKey(KeyCode.Escape))
		{
			
			Application.LoadLevel("menuScene");
		}
		
		if (Input.GetMouseButtonDown(0)) {
			
			// Any mouse press shows the pressed texture, not only a press over the button.
			backButton.texture = backDown;
			
		} 
		
		if (Input.GetMouseButtonUp(0)) {
			
			if  (backButton.HitTest(Input.mousePosition)) {
				
				Application.LoadLevel("menuScene");
			}
			
			backButton.texture = backUp;
		}
	}
}
