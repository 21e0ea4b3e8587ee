/*
 * Drives the front-end menu: it seeds mission data in PlayerPrefs, switches between the main,
 * missions, settings and quit panels, and routes button and Escape input. currentPanelName records
 * which panel is up and decides what Escape does, so each method that swaps panels also updates
 * it. Choosing a mission stores its number under the current-mission key and loads the loading
 * scene. Quitting from the missions menu resets that key so the next launch opens on the main
 * menu.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public GameObject panelMainMenu;
    public GameObject panelMissions;
    public GameObject panelQuit;
    public GameObject panelSettings;

    /// <summary>
    /// Flipped only by ToggleQuitPanel; it has to stay in step with currentPanelName being the quit
    /// or main-menu panel.
    /// </summary>
    private bool showQuitPanel;
	private string currentPanelName;

	private int currentMissionLevel;

	void Awake()
	{
		// Checks if earlier data for mission levels exist
		if (!PlayerPrefs.HasKey (GameConstants.KEY_TOTAL_UNLOCKED_MISSIONS)) {
			// First run seeds the unlocked-missions count with the mission-1 value.
			PlayerPrefs.SetInt (GameConstants.KEY_TOTAL_UNLOCKED_MISSIONS, GameConstants.MISSION_LEVEL_1);
		}

		// Checks if earlier mission level is running. 
		if (PlayerPrefs.HasKey (GameConstants.KEY_CURRENT_MISSION_LEVEL)) {
			// A stored missions-menu value makes Start open the missions panel instead of the main
			// menu.
			currentMissionLevel = PlayerPrefs.GetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL);
		} else {
			// With no stored key the field is 0 while the stored value is the main-menu constant;
			// Start only compares the field with the missions-menu constant.
			currentMissionLevel = 0;
			PlayerPrefs.SetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_MAIN_MENU);
		}
		// Written on every Awake, so the stored total always matches the constant.
		PlayerPrefs.SetInt (GameConstants.KEY_TOTAL_MISSION_LEVELS, GameConstants.TOTAL_MISSION_LEVELS);
	}

	void Start()
    {
        panelSettings.SetActive(false);
        panelQuit.SetActive(false);

        this.showQuitPanel = false;

		if (GameConstants.MISSION_LEVEL_MISSION_LEVELS_MENU == currentMissionLevel) {
			panelMainMenu.SetActive (false);
			panelMissions.SetActive (true);
			currentPanelName = GameConstants.DIALOG_BOX_MISSIONS;
		} else {
			panelMainMenu.SetActive (true);
			panelMissions.SetActive (false);
			currentPanelName = GameConstants.DIALOG_BOX_MAIN_MENU;
		}
    }

    void Update()
    {
        // Escape is ignored once time is stopped; YesToQuit sets timeScale to 0.
        if (1 <= Time.timeScale) 
		{
			// Escape on the main menu opens the quit panel, and on the quit panel closes it; on
			// settings or missions it returns to the main menu.
			if (Input.GetKeyDown (KeyCode.Escape) && (GameConstants.DIALOG_BOX_MAIN_MENU == currentPanelName || GameConstants.DIALOG_BOX_QUIT == currentPanelName)) 
			{
				ToggleQuitPanel ();
			} 
			else if (Input.GetKeyDown (KeyCode.Escape) && GameConstants.DIALOG_BOX_SETTINGS == currentPanelName)
			{
				ShowMainMenu ();
			}
			else if (Input.GetKeyDown (KeyCode.Escape) && GameConstants.DIALOG_BOX_MISSIONS == currentPanelName)
			{
				ShowMainMenu ();
			}
		}
    }
		
	public void Play()
	{
		GetComponent<GameSettings> ().PlayClickSound ();

		currentPanelName = GameConstants.DIALOG_BOX_MISSIONS;

		panelMainMenu.SetActive(false);
		panelMissions.SetActive(true);

        panelSettings.SetActive(false);
        panelQuit.SetActive(false);
	}

	public void More()
	{
		GetComponent<GameSettings> ().PlayClickSound ();

		Application.OpenURL("https://play.google.com/store/apps/developer?id=DrasaDex+-+3D+Games+Studio");
	}

	public void Share()
	{
		GetComponent<GameSettings> ().PlayClickSound ();

		SocialNetworks.ShareURL ("Navy Carrier Strike", "https://play.google.com/store/apps/details?id=com.DrasaDex.navy.commando.strike");
	}

	public void Settings()
    {
		GetComponent<GameSettings> ().PlayClickSound ();

		currentPanelName = GameConstants.DIALOG_BOX_SETTINGS;

		panelMainMenu.SetActive(false);
        panelMissions.SetActive(false);
		panelSettings.SetActive(true);
        panelQuit.SetActive(false);
    }

	public void ShowMainMenu()
	{		
		GetComponent<GameSettings> ().PlayClickSound ();

		currentPanelName = GameConstants.DIALOG_BOX_MAIN_MENU;

		panelMainMenu.SetActive(true);
		panelMissions.SetActive(false);
		panelSettings.SetActive(false);
		panelQuit.SetActive(false);
	}

    private void ToggleQuitPanel()
    {
		GetComponent<GameSettings> ().PlayClickSound ();

		// Opening the quit panel stops the background music and closing it resumes it.
		showQuitPanel = !showQuitPanel;

		if (showQuitPanel) {

			currentPanelName = GameConstants.DIALOG_BOX_QUIT;
			GetComponent<GameSettings> ().StopBackgroundMusic ();

			panelMainMenu.SetActive(false);
            panelQuit.SetActive(true);
		} else {
			
			currentPanelName = GameConstants.DIALOG_BOX_MAIN_MENU;
			GetComponent<GameSettings> ().PlayBackgroundMusic ();

			panelMainMenu.SetActive(true);
            panelQuit.SetActive(false);
        }
    }

	public void NoToQuit()
	{
		GetComponent<GameSettings> ().PlayClickSound ();

		// Since showQuitPanel is true while the quit panel is shown, this toggle closes it and
		// plays the click sound once more.
		ToggleQuitPanel ();
	}
		
	public void YesToQuit()
	{
		// Leaving from the missions menu stores the main-menu level instead, so the next Awake
		// does not reopen the missions panel.
		currentMissionLevel = PlayerPrefs.GetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL);
		if (GameConstants.MISSION_LEVEL_MISSION_LEVELS_MENU == currentMissionLevel) {
			PlayerPrefs.SetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_MAIN_MENU);
		}

		GetComponent<GameSettings> ().PlayClickSound ();

		Application.Quit ();

		// Zero timeScale also stops Update from acting on Escape in case the application keeps
		// running.
		Time.timeScale = 0;
	}

	public void LoadLevel1()
	{
		GetComponent<GameSettings> ().PlayClickSound ();

		// Stores the chosen mission under the key LoadMissionLevel reads to pick its scene, then
		// loads the scene named LoadingLevel; LoadLevel2 to LoadLevel6 do the same with their own
		// mission numbers.
		PlayerPrefs.SetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_1);
		Application.LoadLevel ("LoadingLevel");
	}

	public void LoadLevel2()
	{
		GetComponent<GameSettings> ().PlayClickSound ();

		PlayerPrefs.SetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_2);
		Application.LoadLevel ("LoadingLevel");
	}

	public void LoadLevel3()
	{
		GetComponent<GameSettings> ().PlayClickSound ();

		PlayerPrefs.SetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_3);
		Application.LoadLevel ("LoadingLevel");
	}

	public void LoadLevel4()
	{
		GetComponent<GameSettings> ().PlayClickSound ();

		PlayerPrefs.SetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_4);
		Application.LoadLevel ("LoadingLevel");
	}

	public void LoadLevel5()
	{
		GetComponent<GameSettings> ().PlayClickSound ();

		PlayerPrefs.SetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_5);
		Application.LoadLevel ("LoadingLevel");
	}

	public void LoadLevel6()
	{
		GetComponent<GameSettings> ().PlayClickSound ();

		PlayerPrefs.SetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_6);
		Application.LoadLevel ("LoadingLevel");
	}
}
