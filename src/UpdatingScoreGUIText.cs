/*
 * At start, highScore is pointed at this object's own GUIText.
 */
using UnityEngine;

public class UpdatingScoreGUIText : MonoBehaviour 
{
	public GUIText highScore;
	void Start () 
	{
		highScore = guiText;
	}
}
