/*
 * Plays radio voice lines: each public method hands one clip to PlaySound, which plays it only
 * when the sound setting read in Awake is on.
 */
using UnityEngine;

public class RadioSounds : MonoBehaviour
{
    public AudioSource audioSource;

    public AudioClip takingFire;
    public AudioClip itsGonnaBlow;
    public AudioClip enemySpotted;

    public AudioClip tooManyOfThem;

    public AudioClip wellDone;
    public AudioClip enemyDown;
    public AudioClip goodShot;

    public AudioClip actionIsHot;

    /// <summary>
    /// Stays on when the sound key has never been saved.
    /// </summary>
    private int soundOnAndOffStatus = GameConstants.ON;

	void Awake()
	{
		if (PlayerPrefs.HasKey (GameConstants.KEY_SOUND_ON_AND_OFF)) {
			soundOnAndOffStatus = PlayerPrefs.GetInt (GameConstants.KEY_SOUND_ON_AND_OFF);
		}
	}

	void Start()
    {

    }

    void Update()
    {

    }

    public void PlaySoundGoodShot()
    {
        PlaySound(goodShot);
    }

    public void PlaySoundEnemyDown()
    {
		PlaySound(enemyDown);
    }

    public void PlaySoundActionIsHot()
    {
        PlaySound(actionIsHot);
    }

    public void PlaySoundEnemySpotted()
    {
        PlaySound(enemySpotted);
    }

    public void PlaySoundWellDone()
    {
        PlaySound(wellDone);
    }

    public void PlaySoundTakingEnemyFire()
    {
        PlaySound(takingFire);
    }

    public void PlaySoundItsGonnaBlow()
    {
        PlaySound(itsGonnaBlow);
    }

    public void PlaySoundTooManyOfThem()
    {
        PlaySound(tooManyOfThem);
    }

    private void PlaySound(AudioClip audioClip)
    {
		if (GameConstants.ON == soundOnAndOffStatus) {
			// Volume and pitch are reset to 1, so the scale passed to PlayOneShot is 1 / 1 = 1.
			this.audioSource.volume = 1;
			this.audioSource.pitch = 1;
			this.audioSource.clip = audioClip;
			// PlayOneShot lets a new line overlap one still playing instead of cutting it off.
			this.audioSource.PlayOneShot (this.audioSource.clip, 1 / this.audioSource.volume);
		}
    }
}
