/*
 * Keeps the screen awake during play and runs a pause overlay driven by GUITexture buttons. Awake
 * starts in the unpaused state, and each Update shows or hides pauseGuiStuff from gamePaused,
 * syncs the sound and music icons with SingletonSoundScript flags, and handles Escape and mouse
 * input. A press only swaps a button to its down texture; the action runs on release. Pausing
 * freezes Time.timeScale and hands the sleep timeout back to the system setting.
 */
using UnityEngine;

public class MakePhoneNotSleep : MonoBehaviour {
	public GameObject pauseGuiStuff;
	public GUITexture pauseGUI;
	public GUITexture pauseBG;
	public GUITexture menuButton;
	public GUITexture musicButotn;
	public GUITexture soundButton;
	public GUITexture restartButton;
	public GUITexture playButton;
	public Texture pauseButtonDown;
	public Texture pauseButtonUp;

	public Texture menuButtonDown;
	public Texture menuButtonUp;
	public Texture playButtonDown;
	public Texture playButtonUp;
	public Texture restartButtonDown;
	public Texture restartButtonUp;

	public Texture soundButtonDown;
	public Texture soundButtonUP;
	public Texture soundOn;
	public Texture soundOff;
	public Texture musicButtonDown;
	public Texture musicButtonUp;
	public Texture musicOn;
	public Texture musicOff;



	/// <summary>
	/// gamePaused is the instance state; GamePausedBool mirrors it as a static that other code can
	/// read.
	/// </summary>
	bool gamePaused;
	bool inputOccured;
	public static bool GamePausedBool;

	void Awake(){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		gamePaused = false;
		GamePausedBool = false;
		inputOccured = false;
	}
	void Update(){
		// While the mouse is held down, the sound and music icons are not refreshed from
		// SingletonSoundScript.
		if(!inputOccured){
			if(SingletonSoundScript.SoundStop){
				soundButton.texture = soundOff;
			}else{
				soundButton.texture = soundOn;
			}

			if(SingletonSoundScript.MusicStop){
				musicButotn.texture = musicOff;
			}else{
				musicButotn.texture = musicOn;
			}
		}
		if(gamePaused){
			pauseGuiStuff.SetActive(true);
		}else{
			pauseGuiStuff.SetActive(false);
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			pauseGame();
		}
		if(Input.GetMouseButtonDown(0)){
			inputOccured = true;
			if(!gamePaused){
				if(pauseGUI.HitTest(Input.mousePosition)){
					pauseGUI.texture = pauseButtonDown;
				}
			}else{
				if(menuButton.HitTest(Input.mousePosition)){
					menuButton.texture = menuButtonDown;
				}else if(restartButton.HitTest(Input.mousePosition)){
					restartButton.texture = restartButtonDown;
				}else if(playButton.HitTest(Input.mousePosition)){
					playButton.texture = playButtonDown;
				}
			}
		}
		if(Input.GetMouseButtonUp(0)){
			inputOccured = false;
			if(!gamePaused){
				if(pauseGUI.HitTest(Input.mousePosition)){
					pauseGame();
				}
				// Restored wherever the release lands, so a press dragged off the button ends
				// without pausing.
				pauseGUI.texture = pauseButtonUp;
			}else{
				if(menuButton.HitTest(Input.mousePosition)){
					// pauseGame toggles back to unpaused first, so timeScale is 1 again before the
					// next scene loads.
					pauseGame();
					Application.LoadLevel("menuScene");
				}else if(restartButton.HitTest(Input.mousePosition)){
					pauseGame();
					Application.LoadLevel(Application.loadedLevelName);
				}else if(playButton.HitTest(Input.mousePosition)){
					pauseGame();
				}
				menuButton.texture = menuButtonUp;
				restartButton.texture = restartButtonUp;
				playButton.texture = playButtonUp;
			}
		}
	}

	/// <summary>
	/// Forces the paused state rather than toggling, and regaining focus does not resume.
	/// </summary>
	void OnApplicationFocus(bool focus){
		if(!focus)
		{
			gamePaused = true;
			GamePausedBool = true;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			Time.timeScale = 0f;
		}
	}
	void pauseGame()
	{
		if(gamePaused){
			Time.timeScale = 1;
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			GamePausedBool = false;
			gamePaused = false;
		}else{
			gamePaused = true;
			GamePausedBool = true;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			Time.timeScale = 0f;
		}
	}
	/// <summary>
	/// Unlike pauseGame, also clears AudioListener.pause.
	/// </summary>
	void unPauseGame()
	{
		Time.timeScale = 1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		AudioListener.pause = false;
		gamePaused = false;
	}
}
