/*
 * Arms the enemy helicopter by setting EnemyHeliInvoke.isHeliInitialized after a delay. It also
 * plays the radio warning once when something enters its trigger on mission level 2 or higher.
 */
using UnityEngine;
using System.Collections;
public class EnemyHeliActivate : MonoBehaviour {

	private int soundOnAndOffStatus = GameConstants.ON;
	/// <summary>
	/// This flag is static, so it is shared by all instances and keeps its value across scene
	/// loads; the warning plays at most once.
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
		
		// With sound off, the warning is marked as already played, so it never plays.
		if(GameConstants.OFF == soundOnAndOffStatus)
		{
			tooManyEnemiesSoundPlayed = true;
		}
	}
	
    void Update () {
		
		if(Time.timeScale >= 1f)
		{
			if(currentLevel < GameConstants.MISSION_LEVEL_3)
			{
				// A new coroutine starts on every unpaused frame. The first one sets the flag 9
				// seconds after the first unpaused frame, or 8 seconds from level 3 onward.
				StartCoroutine("ActivateHeliForLevel12");
			}
			
			if(currentLevel >= GameConstants.MISSION_LEVEL_3)
			{
				StartCoroutine("ActivateHeliForLevel345");
			}
		}
	}
	
	/* This method will trigger the sound "Too many enemies coming towards you...". */
	private void OnTriggerEnter(Collider collider)
	{
		if((!tooManyEnemiesSoundPlayed) && (GameConstants.MISSION_LEVEL_2 <= currentLevel))
		{
			tooManyEnemiesSoundPlayed = true;
			GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<RadioSounds>().PlaySoundTooManyOfThem();
		}
	}
	
	private IEnumerator ActivateHeliForLevel12()
	{
			yield return new WaitForSeconds(9.0f);
			EnemyHeliInvoke.isHeliInitialized = true;
	}
	
	private IEnumerator ActivateHeliForLevel345()
	{
		yield return new WaitForSeconds(8.0f);
		EnemyHeliInvoke.isHeliInitialized = true;
	}
	
	private IEnumerator PlaySoundTooManyEnemies()
	{
		yield return new WaitForSeconds(2.0f);
	}
}
