/*
 * Plays the game's sound effects through assigned AudioSources, each only when the SOUND
 * preference is the exact string ON. Any other or missing value keeps every call silent. The
 * instance is assigned in Start, not Awake, so other scripts should not use it before this Start
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManger : MonoBehaviour {
    public static SoundManger instance;
    public AudioSource engineSound, crackSound, crowdSound, hitSound, coinSound, starsSound, checkPointSound, tireLandSound;


	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void EngineSound()
    {
        // GetString returns an empty string for an absent key, so sound stays off until ON is
        // stored.
        if(PlayerPrefs.GetString("SOUND") == "ON")
        {
            engineSound.Play();
        }
    }

    public void GameOverSound()
    {
        if (PlayerPrefs.GetString ("SOUND") == "ON") {
            crackSound.Play ();
            crowdSound.Play ();
            hitSound.Play ();
            // The engine stops only when sound is ON; with sound off it is left as it was.
            engineSound.Stop ();
        }
    }

    public void CoinSound()
    {
        if (PlayerPrefs.GetString("SOUND") == "ON")
        {
            coinSound.Play();
        }
    }

    public void StarSound()
    {
        if (PlayerPrefs.GetString ("SOUND") == "ON") {
            starsSound.Play ();
            // Like GameOverSound, the engine stops only inside the ON check.
            engineSound.Stop ();
        }
    }

    public void PlayCheckPointSound()
    {
        if (PlayerPrefs.GetString("SOUND") == "ON")
        {
            checkPointSound.Play();
        }
    }

    public void PlayTireLandSound()
    {
        if (PlayerPrefs.GetString ("SOUND") == "ON") {
            tireLandSound.Play ();
        }
    }
}
