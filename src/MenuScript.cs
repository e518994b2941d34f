/*
 * Drives the main menu: the sound and music buttons mirror SingletonSoundScript's SoundStop and
 * MusicStop flags, mouse presses swap in pressed textures, and releases act on whichever button is
 * under the pointer. inputOccured is true from press to release, which keeps the per-frame refresh
 * from overwriting a pressed sound or music texture. Play and Enter both load monkeyJump after a
 * half-second delay, and Escape saves the sound settings before quitting.
 */
using System.Collections;
using UnityEngine;

public class MenuScript : MonoBehaviour {

	public GUITexture play, helpButton, leaderboardButton, musicButton, soundButton, creditsButton;
	public Texture helpUp, helpDown, creditsUp, creditsDown, leaderUp, leaderDown, musicUp, musicDown, soundUp, soundDown, 
	soundOn, soundOff, musicOff, musicOn, playDown, playUp;
	bool inputOccured;

	void Start () {

		//setting the appropriate texture while loading the main menu again
		if (SingletonSoundScript.SoundStop)
		{
			soundButton.texture = soundOff;
		}
		else
		{
			soundButton.texture = soundOn;
		}
		
		if (SingletonSoundScript.MusicStop)
		{
			musicButton.texture = musicOff;
		}
		else
		{
			musicButton.texture = musicOn;
		}

	}

	// Update is called once per frame
	void Update () {
		
		// The refresh runs every frame, not just in Start, so a toggle made on release shows up on
		// the next frame even though the release branch never sets those two textures.
		if (!inputOccured)
		{
			//setting the appropriate texture while loading the main menu again
			if (SingletonSoundScript.SoundStop)
			{
				soundButton.texture = soundOff;
			}
			else
			{
				soundButton.texture = soundOn;
			}
			
			if (SingletonSoundScript.MusicStop)
			{
				musicButton.texture = musicOff;
			}
			else
			{
				musicButton.texture = musicOn;
			}
		}
		
		//if the user wants to exit the main menu ;-)
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// The stored values run opposite to the flags: a stopped sound or music track is saved
			// as 0, a playing one as 1.
			if (SingletonSoundScript.SoundStop)
			{
				PlayerPrefs.SetInt("soundStop", 0);
			}
			else
			{
				PlayerPrefs.SetInt("soundStop", 1);
			}
			
			if (SingletonSoundScript.MusicStop)
			{
				PlayerPrefs.SetInt("musicStop", 0);
			}
			else
			{
				PlayerPrefs.SetInt("musicStop", 1);
			}
			
			
			Application.Quit();
		}
		
		// Each press starts its own LoadNextLevel coroutine, which loads the game scene after 0.5
		// seconds.
		if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return)) {
			
				StartCoroutine(LoadNextLevel());
		}
		
		if (Input.GetMouseButtonDown(0)) {

			inputOccured = true;

			if (play.HitTest(Input.mousePosition)) {
				
				play.texture = playDown;
			}
			else if (helpButton.HitTest(Input.mousePosition)) {
				
				helpButton.texture = helpDown;
			}
			else if (soundButton.HitTest(Input.mousePosition)) {
				
				soundButton.texture = soundDown;
			}
			else if (musicButton.HitTest(Input.mousePosition)) {
				
				musicButton.texture = musicDown;
			}
			else if (creditsButton.HitTest(Input.mousePosition)) {
				
				creditsButton.texture = creditsDown;
			}

			
		} 
		
		if (Input.GetMouseButtonUp(0)) {
			
			inputOccured = false;
			
			if (play.HitTest(Input.mousePosition)) {
				
				StartCoroutine(LoadNextLevel());
			}
			else if (helpButton.HitTest(Input.mousePosition)) {
				
				Application.LoadLevel("helpScene");
			}
			else if (soundButton.HitTest(Input.mousePosition)) {
				
				SingletonSoundScript.SoundStop = !SingletonSoundScript.SoundStop;

			}
			else if (musicButton.HitTest(Input.mousePosition)) {
				
				SingletonSoundScript.MusicStop = !SingletonSoundScript.MusicStop;

			}
			else if (creditsButton.HitTest(Input.mousePosition)) {
				
				Application.LoadLevel("aboutScene");
			}

			// Only play, help and credits are reset here; the sound and music textures are
			// restored by the refresh at the top of the next Update, now that inputOccured is
			// false.
			play.texture = playUp;
			helpButton.texture = helpUp;
			creditsButton.texture = creditsUp;
		}
	}
	
	IEnumerator LoadNextLevel() {
		
		yield return new WaitForSeconds(0.5f);
		
		Application.LoadLevel("monkeyJump");
	}
}
