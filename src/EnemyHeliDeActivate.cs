/*
 * Holds the level 1 radio warning. It clears EnemyHeliInvoke.isHeliInitialized at start and plays
 * the warning once on trigger entry, but never arms the helicopter.
 */
using UnityEngine;
using System.Collections;
public class EnemyHeliDeActivate : MonoBehaviour {

	private int soundOnAndOffStatus = GameConstants.ON;
	/// <summary>
	/// This static is separate from EnemyHeliActivate's, so each class can play the warning once.
	/// </summary>
	private static bool tooManyEnemiesSoundPlayed = false;
	private int currentLevel = GameConstants.MISSION_LEVEL_1;

	void Start () {

		currentLevel = PlayerPrefs.GetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL);
		EnemyHeliInvoke.isHeliInitialized = false;
		
		if (PlayerPrefs.HasKey(GameConstants.KEY_SOUND_ON_AND_OFF))
		{
			soundOnAndOffStatus = PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF);
		}
		
		if(GameConstants.OFF == soundOnAndOffStatus)
		{
			tooManyEnemiesSoundPlayed = true;
		}
	}
	
    void Update () {
		
		
	}
	
	/* This method will trigger the sound "Too many enemies coming towards you...". */
	private void OnTriggerEnter(Collider collider)
	{
		// Only mission level 1 plays the warning here.
		if((!tooManyEnemiesSoundPlayed) && (GameConstants.MISSION_LEVEL_1 == currentLevel))
		{
			tooManyEnemiesSoundPlayed = true;
			GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<RadioSounds>().PlaySoundTooManyOfThem();
		}

	}
	
	private IEnumerator PlaySoundTooManyEnemies()
	{
		yield return new WaitForSeconds(2.0f);
	}
}
