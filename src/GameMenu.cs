/*
 * Runs the in-mission HUD and its dialogs. Awake reads the level and sound setting from
 * PlayerPrefs and shows only the main panel, Start enables the pause controls five seconds later,
 * and Update copies the player's hit points into the slider. Pausing, mission complete and mission
 * failed each hide the main panel, silence the helicopter sounds and nearly stop Time.timeScale.
 * currentPanelName records which dialog is up, so Escape cannot toggle pause over a result dialog.
 * Levels 4 to 6 use a separate rig (newFPS, gameController, guns) that pause and resume switch off
 * and on. The dialog buttons hide their ad and then either reload the scene or write PlayerPrefs
 * and load the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMenu : MonoBehaviour {
	public GameObject panelMain, panelFailed, panelComingSoon; //Main panel contains Health Slider and other components, it can be interpreted as hud or screen panel
	public GameObject newFPS, gameController, guns;// These components are used from FPS screen, newFPS is newly added animated player with health points, gameController & guns are used to load Ironsight script with its required resources, Ironsights script helps in reload gun
	public GameObject panelPause, pauseButton;
	/// <summary>
	/// Stays false until ActivateButtons runs; until then Update ignores Escape.
	/// </summary>
	private bool isPauseButtonActivated;
	public GameObject panelComplete;
	public Text textTotalKills, textCashReward;

	/// <summary>
	/// Only PausePanelToggleOnOff flips this, so calling PauseGame or ResumeGame directly leaves it
	/// unchanged.
	/// </summary>
	private bool isGamePaused;
	/// <summary>
	/// Holds one of GameConstants' DIALOG_BOX values, which Update checks before allowing pause.
	/// </summary>
	private string currentPanelName = string.Empty;

	private PlayerWeapons playerWeaponsScript;
	private bool isSniperRifleSelected;
	private WeaponBehavior weaponBehaviorScript;

	public GameObject heliSound, enemyHeliSound;//Background Heli Player & Enemy sound
	public bool isGameRunning = true;
	[HideInInspector] public bool areControlsAllowed;
	public Slider slider;
	private float orginalTime = 1f;
	int kills;
	/// <summary>
	/// Read once in Awake. GetTotalKills rereads PlayerPrefs into a local of the same name instead
	/// of using this field.
	/// </summary>
	private int currentLevel;
	/// <summary>
	/// Stays ON when no sound key has been saved yet.
	/// </summary>
	int soundOnAndOffStatus = GameConstants.ON;

	void Awake () {
		currentLevel= PlayerPrefs.GetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL);
		AdsManager.SharedObject().HideBanner();
		if (PlayerPrefs.HasKey(GameConstants.KEY_SOUND_ON_AND_OFF)) {
			soundOnAndOffStatus = PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF);
		}

		// Sound is switched by enabling or disabling the helicopter sound objects.
		// ResumeGameForLevels repeats this check.
		if (GameConstants.ON == soundOnAndOffStatus){
			heliSound.SetActive(true);
			enemyHeliSound.GetComponent<AudioSource>().enabled = true;
		} else {
			heliSound.SetActive(false);
			enemyHeliSound.GetComponent<AudioSource>().enabled = false;
		}

		// The pause button stays hidden until ActivateButtons, which Start invokes.
		pauseButton.SetActive(false);
		isPauseButtonActivated = false;

		isGamePaused = false;

		panelMain.SetActive(true);
		panelPause.SetActive(false);
		panelComplete.SetActive(false);
		panelFailed.SetActive(false);
		panelComingSoon.SetActive(false);

		currentPanelName = GameConstants.DIALOG_BOX_MAIN;
	}

	void Start () {
		kills = 0;
		isSniperRifleSelected = false;
		panelPause.SetActive(false);

		isGameRunning = true;

		//Selection of SniperRifle take place in the starting only
		if (!isSniperRifleSelected) {
			isSniperRifleSelected = true;

			// Only levels below MISSION_LEVEL_4 use PlayerWeapons, found on the object tagged
			// "gun", whose switchGun flag is raised here.
			if (!playerWeaponsScript && GameConstants.MISSION_LEVEL_4 > currentLevel) {
				playerWeaponsScript = GameObject.FindWithTag ("gun").GetComponent<PlayerWeapons> ();
				playerWeaponsScript.switchGun = true;
			}

			// Invoke counts scaled time, so this five-second delay stretches if time is frozen
			// first.
			Invoke ("ActivateButtons", 5);
		}
	}

	void Update () {
		// Skipped while a dialog holds timeScale near zero. From MISSION_LEVEL_4 on, hit points
		// come from PlayerHealth and below it from FPSPlayer; both are looked up on the Player
		// object every frame.
		if (Time.timeScale >= 1) {
			if (GameConstants.MISSION_LEVEL_4 <= currentLevel) {
				slider.value = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerHealth> ().hitPoints;
			} else {
				slider.value = GameObject.FindGameObjectWithTag ("Player").GetComponent<FPSPlayer> ().hitPoints;
			}
		}

		// Escape toggles pause only after ActivateButtons, and never while the complete or failed
		// dialog is current.
		if (Input.GetKeyDown(KeyCode.Escape) && isPauseButtonActivated && (currentPanelName != GameConstants.DIALOG_BOX_MISSION_COMPLETE && currentPanelName != GameConstants.DIALOG_BOX_MISSION_FAILED)){
			PausePanelToggleOnOff();
		}
	}


	public void PausePanelToggleOnOff(){
		// The flag flips before the branch, so the first call pauses and the second resumes.
		isGamePaused = !isGamePaused;

		if (isGamePaused){
			PauseGame();
		} else {
		   ResumeGame();
		}
	}


	public void PauseGame(){
		PauseGameForLevels();
		AdsManager.SharedObject().ShowBanner();
		AdsManager.SharedObject().ShowHeyzapInterstitial();
	}

	public void ResumeGame(){
		AdsManager.SharedObject().HideBanner();
		AdsManager.SharedObject().HideHeyzapInterstitial();
		ResumeGameForLevels();
	}


	/// <summary>
	/// The three-second delay runs on scaled time, before MissionComplete freezes time.
	/// </summary>
	public void ShowMissionCompleteDialogBox(){
		//for handling "GUIText Update should be called from MOUSE"
		Invoke("MissionComplete", 3);
	}


	/// <summary>
	/// Unlocks the next level first, then swaps to the complete panel, fills the texts and freezes
	/// time. The cash reward is 100 per kill, so 12 shows "1200 $".
	/// </summary>
	private void MissionComplete(){
		UnlockNextMissionLevel();
		isGameRunning = false;
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<ShowAlerts>().alertMessage.gameObject.SetActive(false);
		currentPanelName = GameConstants.DIALOG_BOX_MISSION_COMPLETE;
		enemyHeliSound.GetComponent<AudioSource>().enabled = false;
		heliSound.SetActive(false);

		panelMain.SetActive(false);
		panelPause.SetActive(false);
		panelComplete.SetActive(true);
		panelFailed.SetActive(false);

		// Shows the level's target count from GetTotalKills, while MissionFailed shows the counted
		// kills from GetKills.
		textTotalKills.text = GetTotalKills().ToString();
		textCashReward.text = (GetTotalKills()*100).ToString() + " $";

		// From MISSION_LEVEL_4 up, the separate rig is switched off behind the dialog.
		if (GameConstants.MISSION_LEVEL_4 <= currentLevel){
			newFPS.GetComponent<MouseLook> ().enabled = false;
			gameController.SetActive (false);
			guns.SetActive (false);
		}

		//Disable fight on enemy heli
		if(GameConstants.MISSION_LEVEL_5 == currentLevel) {
			// On level 5, weapon switching is disabled and the rocket launcher object is hidden if
			// it is out.
			GameObject.FindGameObjectWithTag("tagMyFPS").GetComponent<SwitchWeapons>().enabled = false;
			if(GameObject.FindGameObjectWithTag("tagMyFPS").GetComponent<SwitchWeapons>().isLauncherActive){
				GameObject.FindGameObjectWithTag("tagRocketLauncher").SetActive(false);
			}
		}

		// timeScale is set near zero, not to zero. Update here and in HeliEnemySoldierAI checks
		// timeScale >= 1, so the HUD and the enemies stop.
		orginalTime = Time.timeScale;
		Time.timeScale = 0.00000001f;

		AdsManager.SharedObject().ShowBanner();
		// The complete dialog uses the Leadbolt interstitial, which ReplayMission, NextMission,
		// TapToContinue and HomeMenuOnMissionComplete hide.
		AdsManager.SharedObject().ShowLeadboltInterstitial();
	}

	public void ShowMissionFailedDialogBox(){
		Invoke("MissionFailed", 0.75f);
	}


	/// <summary>
	/// Same sequence as MissionComplete, but it unlocks no level, leaves the level 4 rig on and
	/// shows a Heyzap interstitial that RetryMission and HomeMenuOnMissionFailed hide.
	/// </summary>
	private void MissionFailed(){
		isGameRunning = false;
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<ShowAlerts>().alertMessage.gameObject.SetActive(false);
		currentPanelName = GameConstants.DIALOG_BOX_MISSION_FAILED;
		enemyHeliSound.GetComponent<AudioSource>().enabled = false;
		heliSound.SetActive(false);

		panelMain.SetActive(false);
		panelPause.SetActive(false);
		panelComplete.SetActive(false);
		panelFailed.SetActive(true);

		// Counted kills, e.g. 7 kills shows "7" and "700 $".
		textTotalKills.text = GetKills().ToString();
		textCashReward.text = (GetKills()*100).ToString() + " $";

		//Disable fight on enemy heli
		if(GameConstants.MISSION_LEVEL_5 == currentLevel) {
			GameObject.FindGameObjectWithTag("tagMyFPS").GetComponent<SwitchWeapons>().enabled = false;
			if(GameObject.FindGameObjectWithTag("tagMyFPS").GetComponent<SwitchWeapons>().isLauncherActive){
				GameObject.FindGameObjectWithTag("tagRocketLauncher").SetActive(false);
			}
		}

		orginalTime = Time.timeScale;
		Time.timeScale = 0.00000001f;

		AdsManager.SharedObject().ShowBanner();
		AdsManager.SharedObject().ShowHeyzapInterstitial();
	}

	/// <summary>
	/// Called once per enemy death from HeliEnemySoldierAI.Die. Start resets the count to zero.
	/// </summary>
	public void AddKills(){
		kills++;
	}

	public int GetKills(){
		return kills;
	}

	/// <summary>
	/// Runs five seconds after Start. It shows the pause button and enables Escape pausing and the
	/// controls flag.
	/// </summary>
	public void ActivateButtons(){
		pauseButton.SetActive(true);
		isPauseButtonActivated = true;
		areControlsAllowed = true;
	}

	public void ReplayMission(){
		AdsManager.SharedObject().HideBanner();
		AdsManager.SharedObject().HideLeadboltInterstitial();
		// timeScale is global and survives scene loads, so it is reset to 1 before reloading;
		// otherwise the reloaded scene would start frozen.
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Same reload as ReplayMission, but it hides the Heyzap interstitial instead.
	/// </summary>
	public void RetryMission(){
		AdsManager.SharedObject().HideBanner();
		AdsManager.SharedObject().HideHeyzapInterstitial();
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void RestartMission(){
		AdsManager.SharedObject().HideBanner();
		AdsManager.SharedObject().HideHeyzapInterstitial();
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void HomeMenuOnMissionComplete(){
		AdsManager.SharedObject().HideLeadboltInterstitial();
		// Replaces the saved current mission level with the levels-menu value before loading the
		// LoadingLevel scene.
		PlayerPrefs.SetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_MISSION_LEVELS_MENU);
		Application.LoadLevel("LoadingLevel");
	}

	public void HomeMenuOnMissionFailed(){
		AdsManager.SharedObject().HideHeyzapInterstitial();
		PlayerPrefs.SetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_MISSION_LEVELS_MENU);
		Application.LoadLevel("LoadingLevel");
	}

	public void HomeMenuOnPause(){
		AdsManager.SharedObject().HideHeyzapInterstitial();
		PlayerPrefs.SetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_MISSION_LEVELS_MENU);
		Application.LoadLevel("LoadingLevel");
	}

	public void NextMission(){
		AdsManager.SharedObject().HideBanner();
	   AdsManager.SharedObject().HideLeadboltInterstitial();
		int currentMissionLevel = PlayerPrefs.GetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL);
		// Saves the level plus one and loads through LoadingLevel. Once the level reaches
		// TOTAL_MISSION_LEVELS, the complete panel is swapped for the coming-soon panel instead.
		if (currentMissionLevel < GameConstants.TOTAL_MISSION_LEVELS){
			PlayerPrefs.SetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL, currentMissionLevel + 1);
			Application.LoadLevel("LoadingLevel");
		} else {
			//Coming Soon Level
			panelComplete.SetActive(false);
			panelComingSoon.SetActive(true);
		}
	}

	public int GetTotalKills(){
		// Levels other than MISSION_LEVEL_1 to MISSION_LEVEL_6 return 0.
		int currentLevel = PlayerPrefs.GetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL);
		if (GameConstants.MISSION_LEVEL_1 == currentLevel){
			return GameConstants.TARGET_KILLS_MISSION_LEVEL_1;
		} else if (GameConstants.MISSION_LEVEL_2 == currentLevel){
			return GameConstants.TARGET_KILLS_MISSION_LEVEL_2;
		} else if (GameConstants.MISSION_LEVEL_3 == currentLevel){
			return GameConstants.TARGET_KILLS_MISSION_LEVEL_3;
		} else if (GameConstants.MISSION_LEVEL_4 == currentLevel){
			return GameConstants.TARGET_KILLS_MISSION_LEVEL_4;
		}else if (GameConstants.MISSION_LEVEL_5 == currentLevel){
			return GameConstants.TARGET_KILLS_MISSION_LEVEL_5;
		} else if (GameConstants.MISSION_LEVEL_6 == currentLevel){
			return GameConstants.TARGET_KILLS_MISSION_LEVEL_6;
		} else {
			return 0;
		}
	}

	/// <summary>
	/// Clears a pending Ironsights reload on the Player. It runs when resuming on levels other than
	/// 4 to 6.
	/// </summary>
	void SetReloadGun(){
		Ironsights ironSigths = GameObject.FindGameObjectWithTag("Player").GetComponent<Ironsights>();
		if (ironSigths.reloading){
			ironSigths.reloading = false;
		}
	}


	/// <summary>
	/// Same exit as HomeMenuOnMissionComplete.
	/// </summary>
	public void TapToContinue(){
		AdsManager.SharedObject().HideLeadboltInterstitial();
		PlayerPrefs.SetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_MISSION_LEVELS_MENU);
		Application.LoadLevel("LoadingLevel");
	}


	/// <summary>
	/// Pause without ads: stops play, hides the alert text, marks the pause dialog as current,
	/// silences the sounds and swaps in the pause panel before freezing time.
	/// </summary>
	public void PauseGameForLevels(){
		isGameRunning = false;
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<ShowAlerts>().alertMessage.gameObject.SetActive(false);
		currentPanelName = GameConstants.DIALOG_BOX_MISSION_PAUSE;
		enemyHeliSound.GetComponent<AudioSource>().enabled = false;
		heliSound.SetActive(false);

		panelMain.SetActive(false);
		panelPause.SetActive(true);

		// Levels 4 to 6 have rigs to disable; level 5 keeps the FPS rig active while the rocket
		// launcher is in use.
		if (GameConstants.MISSION_LEVEL_4 == currentLevel || GameConstants.MISSION_LEVEL_6 == currentLevel){
			newFPS.GetComponent<MouseLook> ().enabled = false;
			gameController.SetActive (false);
			guns.SetActive (false);
		} else if (GameConstants.MISSION_LEVEL_5 == currentLevel) {
			GameObject.FindGameObjectWithTag("tagMyFPS").GetComponent<SwitchWeapons>().enabled = false;
			if(GameObject.FindGameObjectWithTag("tagMyFPS").GetComponent<SwitchWeapons>().isLauncherActive){
				GameObject.FindGameObjectWithTag("tagRocketLauncher").SetActive(false);
			} else {
				newFPS.GetComponent<MouseLook> ().enabled = false;
				gameController.SetActive (false);
				guns.SetActive (false);
			}
		} else {
		}

		orginalTime = Time.timeScale;
		Time.timeScale = 0.00000001f;
	}

	/// <summary>
	/// Raises the unlocked count to current + 1 only when the current level is at or above it and
	/// is not the last level. With 3 unlocked, finishing level 3 stores 4, and finishing level 2
	/// changes nothing.
	/// </summary>
	private void UnlockNextMissionLevel(){
		int currentMissionLevelInPrefs = PlayerPrefs.GetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL);
		int totalUnlockedMissions = PlayerPrefs.GetInt (GameConstants.KEY_TOTAL_UNLOCKED_MISSIONS);
		
		if (currentMissionLevelInPrefs >= totalUnlockedMissions && currentMissionLevelInPrefs < GameConstants.TOTAL_MISSION_LEVELS) {
			PlayerPrefs.SetInt (GameConstants.KEY_TOTAL_UNLOCKED_MISSIONS, currentMissionLevelInPrefs + 1);
		}
	}

	/// <summary>
	/// Undoes PauseGameForLevels branch by branch and then sets timeScale back to 1.
	/// </summary>
	public void ResumeGameForLevels(){
		isGameRunning = true;
		GameObject.FindWithTag("tagMenuObject").GetComponent<ShowAlerts>().alertMessage.gameObject.SetActive(true);
		currentPanelName = GameConstants.DIALOG_BOX_MAIN;

		// The sounds return only if the saved setting is ON.
		if (GameConstants.ON == soundOnAndOffStatus){
			enemyHeliSound.GetComponent<AudioSource>().enabled = true;
			heliSound.SetActive(true);
		}

		panelMain.SetActive(true);
		panelPause.SetActive(false);

		if (GameConstants.MISSION_LEVEL_4 == currentLevel || GameConstants.MISSION_LEVEL_6 == currentLevel){
			newFPS.GetComponent<MouseLook>().enabled = true;
			gameController.SetActive (true);
			guns.SetActive (true);
		} else if (GameConstants.MISSION_LEVEL_5 == currentLevel) {
						GameObject.FindGameObjectWithTag("tagMyFPS").GetComponent<SwitchWeapons>().enabled = true;
			// Level 5 re-equips the weapon that was out: the rocket launcher, or else the
			// double-barrel gun with the rig re-enabled.
			if(GameObject.FindGameObjectWithTag("tagMyFPS").GetComponent<SwitchWeapons>().isLauncherActive){
								GameObject.FindGameObjectWithTag("tagMyFPS").GetComponent<SwitchWeapons>().SetRocketLauncher();
			} else {
				GameObject.FindGameObjectWithTag("tagMyFPS").GetComponent<SwitchWeapons>().SetDoubleBarrelGun();
				newFPS.GetComponent<MouseLook>().enabled = true;
				gameController.SetActive (true);
				guns.SetActive (true);
			}
		} else {
			SetReloadGun();

		}

		Time.timeScale = 1;
	}
}
