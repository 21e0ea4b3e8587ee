/*
 * On Awake, reads the saved sound on/off preference, keeping ON when no key is stored, and
 * activates or deactivates the object tagged tagSounds to match it.
 */
using UnityEngine;

public class SoundSettings : MonoBehaviour {
	private int soundOnAndOffStatus = GameConstants.ON;

	void Awake(){
		if (PlayerPrefs.HasKey(GameConstants.KEY_SOUND_ON_AND_OFF)) {
			soundOnAndOffStatus = PlayerPrefs.GetInt (GameConstants.KEY_SOUND_ON_AND_OFF);
		}
		
		if (GameConstants.ON == soundOnAndOffStatus) {
			GameObject.FindGameObjectWithTag("tagSounds").GetComponent<AudioSource>().gameObject.SetActive(true);
		}else {
			GameObject.FindGameObjectWithTag("tagSounds").GetComponent<AudioSource>().gameObject.SetActive(false);
		}
	}
}
