/*
 * Drives the ammo counter text and a flashing "Reload" alert. Another component supplies counts
 * through SetAmmoCount. Update runs only while the time scale is at least 1, and only after a
 * five-second warm-up does it write the counter. When the magazine is empty in a running game
 * below mission level 4, it starts Alert and AlertColorChanger. Alert flips showReloadAlert every
 * quarter second, so the message blinks on and off.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ShowAlerts : MonoBehaviour
{
	[HideInInspector]
	public int  bulletCount;
	[HideInInspector]
	public int  magazineCount;

	public Text ammoTextCount;
	public Text alertMessage;
	bool        showReloadAlert;
	bool        alertOn;
	private int currentLevel;
	bool isInfoUpdated;

	void Awake ()
	{
		showReloadAlert = false;
		isInfoUpdated = false;
	}

	void Start ()
	{
		currentLevel = PlayerPrefs.GetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL);

		alertOn = false;
		alertMessage.text = "Reload";
		alertMessage.gameObject.SetActive (false);
	}

	void Update ()
	{
		if (Time.timeScale >= 1.0) {
			if (!isInfoUpdated) {
				// Until isInfoUpdated is set, each frame starts another InitializeAlert; the first
				// one to finish its five-second wait sets the flag.
				StartCoroutine("InitializeAlert");
			}else {
				if (GameConstants.MISSION_LEVEL_4 != currentLevel){
					// The capacity is fixed at 30, so 12 bullets read "12/30"; the counter is left
					// untouched at mission level 4.
					ammoTextCount.text = bulletCount + "/30";
				}
				if (bulletCount == 0 &&
				    GameObject.FindGameObjectWithTag ("tagMenuObject").GetComponent<GameMenu> ().isGameRunning && GameConstants.MISSION_LEVEL_4 > currentLevel) {
					
					alertMessage.text = "Reload";
					// alertOn stops a second Alert from starting while one is still waiting.
					if (!alertOn && isInfoUpdated) {
						StartCoroutine ("Alert");
						StartCoroutine ("AlertColorChanger");
					}
				} else {
					alertMessage.gameObject.SetActive (false);
				}
				if (GameConstants.MISSION_LEVEL_4 <= currentLevel && GameObject.FindGameObjectWithTag ("tagMenuObject").GetComponent<GameMenu> ().isGameRunning) {
				}
			}
			
		}
	}
	public void SetAmmoCount(int totalBullets, int totalMagazine){
		bulletCount = totalBullets;
		magazineCount = totalMagazine;
	}

	void ShowReloadAlert ()
	{
		if (showReloadAlert) {
			alertMessage.gameObject.SetActive (true);
		} else {
			alertMessage.gameObject.SetActive (false);
		}
	}

	IEnumerator Alert ()
	{
		alertOn = true;
		ShowReloadAlert ();
		yield return new WaitForSeconds (0.25f);
		ToggleReloadAlert ();
		alertOn = false;
	}

	IEnumerator AlertColorChanger ()
	{
		alertMessage.color = Color.green;
		yield return new WaitForSeconds (0.12f);
		alertMessage.color = Color.red;
	}


	public void ToggleReloadAlert ()
	{
		showReloadAlert = !showReloadAlert;
	}

	IEnumerator InitializeAlert ()
	{
		yield return new WaitForSeconds (5.0f);
		isInfoUpdated = true;
	}
}
