/*
 * Keeps one audio object alive across scenes to play menu music, in-game music and one-shot
 * effects. Other code requests effects by setting the static Play flags. Each frame, Update checks
 * those flags against the loaded scene name, the pause state in MakePhoneNotSleep and the
 * SoundStop and MusicStop switches, and clears each flag once it has played. Start loads the two
 * switches from PlayerPrefs and OnDisable saves them back, where 0 means stopped.
 */
using UnityEngine;

public class SingletonSoundScript : MonoBehaviour
{
    //various sources
    private AudioSource backgroundSource;
    private AudioSource jumpSource;
    private AudioSource powerupSource;
    private AudioSource menuSource;
    public AudioSource fallingSource;

    //Booleans
    public static bool SoundStop;
    public static bool MusicStop;
    public static bool startMusic = true;
    public static bool startMenuMusic = true;

    //various audioClips
    public AudioClip menuSound;
    public AudioClip inGameSound;
    public AudioClip jumpSound;
    public AudioClip powerupSound;
    public AudioClip fallingSound;

    public float pitchValue;
    public static float carSpeed;

    public static bool PlayJump;
    public static bool PlayPowerup;
    public static bool PlayFalling;

    private bool powerSourcePaused;
    private bool fallingSourcePaused;

    public static SingletonSoundScript obj;
    private static SingletonSoundScript instance;
    public static SingletonSoundScript Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// Each source is a separate AudioSource component on this object, so each one can be played,
    /// stopped or paused on its own.
    /// </summary>
    private AudioSource AddAudio(AudioClip clip, bool loop, bool playAwake, float vol)
    {
        AudioSource newAudioSource = gameObject.AddComponent<AudioSource>();
        newAudioSource.clip = clip;
        newAudioSource.loop = loop;
        newAudioSource.playOnAwake = playAwake;
        newAudioSource.volume = vol;
        return newAudioSource;
    }

    private void Awake()
    {
        //if another instance already exists destroy this one
        if (instance != null && instance != this)
        {
            // Returning early stops a duplicate from adding its own audio sources before it is
            // destroyed.
            Destroy(gameObject);
            return;
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }

        //initialize audioSourceS
        menuSource = AddAudio(menuSound, true, true, .1f);
        backgroundSource = AddAudio(inGameSound, true, false, .25f);
        jumpSource = AddAudio(jumpSound, false, false, .95f);
        powerupSource = AddAudio(powerupSound, false, false, .75f);
        fallingSource = AddAudio(fallingSound, false, false, .85f);
    }

    private void Start()
    {
        // Clears pending effect requests; a missing PlayerPrefs key defaults to 1, which means not
        // stopped.
        PlayJump = false;
        PlayPowerup = false;
        PlayFalling = false;

        //checks to see if sound or music was stopped
        if (PlayerPrefs.GetInt("soundStop", 1) == 0)
        {
            SoundStop = true;
        }
        else
        {
            SoundStop = false;
        }

        if (PlayerPrefs.GetInt("musicStop", 1) == 0)
        {
            MusicStop = true;
        }
        else
        {
            MusicStop = false;
        }

    }

    // Update is called once per frame
    void Update()
    {
        //If in the menuScene
        if (Application.loadedLevelName == "menuScene" && startMenuMusic && !MusicStop)
        {
            menuSource.Play();
            startMenuMusic = false;
        }
        else if (Application.loadedLevelName != "menuScene" || MusicStop)
        {
            menuSource.Stop();
            startMenuMusic = true;
        }

        //if in game
        if (Application.loadedLevelName == "monkeyJump" && startMusic && !MusicStop)
        {
            backgroundSource.Play();
            startMusic = false;
        }
        else if (Application.loadedLevelName != "monkeyJump")
        {
            backgroundSource.Stop();
            startMusic = true;
        }

        //if game paused make sure stopped
        if (MakePhoneNotSleep.GamePausedBool)
        {
            backgroundSource.Stop();
            startMusic = true;
        }

        // While SoundStop is set these checks are skipped without clearing the flag, so a pending
        // request plays once sound is turned back on in monkeyJump.
        if (Application.loadedLevelName == "monkeyJump" && PlayJump && !SoundStop && !MakePhoneNotSleep.GamePausedBool)
        {
            jumpSource.Play();
            PlayJump = false;
        }

        if (Application.loadedLevelName == "monkeyJump" && PlayPowerup && !SoundStop && !MakePhoneNotSleep.GamePausedBool)
        {
            powerupSource.Play();
            PlayPowerup = false;
        }

        // The falling sound is also allowed in gameOver, so a fall that ends the game can keep
        // sounding there; it is stopped only in other scenes.
        if 
        (
            (Application.loadedLevelName == "monkeyJump" || Application.loadedLevelName == "gameOver" ) && 
            (PlayFalling && !SoundStop && !MakePhoneNotSleep.GamePausedBool) 
        )
        {
            fallingSource.Play();
            PlayFalling = false;
        }
        else if (Application.loadedLevelName != "monkeyJump" && Application.loadedLevelName != "gameOver")
        {
            fallingSource.Stop();
        }
        //used when pausing game play
        if (MakePhoneNotSleep.GamePausedBool)
        {
            jumpSource.Stop();
            if (powerupSource.isPlaying)
            {
                powerupSource.Pause();
                powerSourcePaused = true;
            }
            if (fallingSource.isPlaying)
            {
                fallingSource.Pause();
                fallingSourcePaused = true;
            }
        }
        //used when un pausing the game
        else
        {
            // If sound was switched off during the pause, the marker stays set and the sound plays
            // once sound is on again.
            if(powerSourcePaused && !SoundStop)
            {
                powerupSource.Play();
                powerSourcePaused = false;
            }
            if(fallingSourcePaused && !SoundStop)
            {
                fallingSource.Play();
                fallingSourcePaused = false;
            }
        }

        //if sound is stopped stop all sound
        if (SoundStop)
        {
            fallingSource.Stop();
            powerupSource.Stop();
            jumpSource.Stop();
        }

        //if music is stopped stop main theme
        if (MusicStop)
        {
            backgroundSource.Stop();
        }

    }

    /// <summary>
    /// These play at once and skip the scene, pause and SoundStop checks that the flag path in
    /// Update applies.
    /// </summary>
    public void playJumpSound()
    {
        jumpSource.Play();
    }

    public void playPowerUpSound()
    {
        powerupSource.Play();
    }

    public void playFallingSound()
    {
        // Plays only if a falling request is pending, and clears it so Update does not play it
        // again.
        if (PlayFalling)
        {
            fallingSource.Play();
            PlayFalling = false;
        }
    }

    //setting preferences so that when game is reopened remembers how they want it 
    private void OnDisable()
    {
        // Stored inverted: 0 means stopped and 1, the default read in Start, means on.
        if (SoundStop)
        {
            PlayerPrefs.SetInt("soundStop", 0);
        }
        else
        {
            PlayerPrefs.SetInt("soundStop", 1);
        }

        if (MusicStop)
        {
            PlayerPrefs.SetInt("musicStop", 0);
        }
        else
        {
            PlayerPrefs.SetInt("musicStop", 1);
        }
    }
}
