/*
 * Drives the menu's sound and music toggle buttons. Awake loads each on/off setting from
 * PlayerPrefs, using ON when the key is missing, sets the matching sprite and starts the menu
 * music if music is on. Each toggle flips its flag, plays the click, saves the new value and swaps
 * the sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSettings : MonoBehaviour {
	public AudioSource audioSourceMenuMusic, audioSourceClickSound;
	public Button buttonSound, buttonMusic;
   public Sprite oNSprite, oFFSprite;

	/// <summary>
	/// Play and StopBackgroundMusic change musicStatus, but only SaveBackgroundMusicStatus writes
	/// PlayerPrefs.
	/// </summary>
	private int soundStatus, musicStatus;
	private bool turnSoundON = true, turnMusicON = true;

	// Use this for initialization
	void Awake () {
		if (PlayerPrefs.HasKey (GameConstants.KEY_SOUND_ON_AND_OFF)) {
			soundStatus = PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF);
		} else {
			soundStatus = GameConstants.ON;
		}

		if (GameConstants.ON == soundStatus){
			turnSoundON = true;
			buttonSound.GetComponent<Image>().sprite = oNSprite;
		} else {
			turnSoundON = false;
			buttonSound.GetComponent<Image>().sprite = oFFSprite;
		}

		if (PlayerPrefs.HasKey (GameConstants.KEY_BACKGROUND_MUSIC_ON_AND_OFF)) {
			musicStatus = PlayerPrefs.GetInt(GameConstants.KEY_BACKGROUND_MUSIC_ON_AND_OFF);
		} else {
			musicStatus = GameConstants.ON;
		}

		if (GameConstants.ON == musicStatus){
			turnMusicON = true;
			buttonMusic.GetComponent<Image>().sprite = oNSprite;
			PlayBackgroundMusic();
		} else {
			turnMusicON = false;
			buttonMusic.GetComponent<Image>().sprite = oFFSprite;
		}
	}

	//Sound button functions
	public void PlayClickSound(){
		if (turnSoundON){
			audioSourceClickSound.Play();
		}
	}

	public void ToggleSoundButton(){
		// The flag flips before the click plays, so turning sound on clicks and turning it off is
		// silent.
		turnSoundON=!turnSoundON;

		PlayClickSound();

		if (turnSoundON){
			SaveClickSoundStatus(GameConstants.ON);
			buttonSound.GetComponent<Image>().sprite = oNSprite;
		} else {
			SaveClickSoundStatus(GameConstants.OFF);
			buttonSound.GetComponent<Image>().sprite = oFFSprite;
		}
	}
	
	void SaveClickSoundStatus(int status){
		PlayerPrefs.SetInt (GameConstants.KEY_SOUND_ON_AND_OFF, status);
	}



	//Music button functions
	public void PlayBackgroundMusic(){
		// Does nothing while the music toggle is off.
		if (turnMusicON){
			musicStatus = GameConstants.ON;
			audioSourceMenuMusic.Play();
		}
	}
	
	public void StopBackgroundMusic(){
		musicStatus = GameConstants.OFF;
		audioSourceMenuMusic.Stop();
	}

	public void ToggleMusicButton(){
		turnMusicON=!turnMusicON;

		// The click follows the sound setting, not the music one.
		PlayClickSound();

		if (turnMusicON){
			SaveBackgroundMusicStatus(GameConstants.ON);
			buttonMusic.GetComponent<Image>().sprite = oNSprite;
			PlayBackgroundMusic();
		} else {
			SaveBackgroundMusicStatus(GameConstants.OFF);
			buttonMusic.GetComponent<Image>().sprite = oFFSprite;
			StopBackgroundMusic();
		}
	}
	
	void SaveBackgroundMusicStatus(int status){
		PlayerPrefs.SetInt (GameConstants.KEY_BACKGROUND_MUSIC_ON_AND_OFF, status);
	}

}
