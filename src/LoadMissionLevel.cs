/*
 * Loading-screen controller: it reads the stored mission level, maps it to a scene name and, if
 * the level is known, shows a label and a progress bar while that scene loads asynchronously.
 * Start picks the scene. Update launches the load on the first frame it is allowed, then copies
 * the operation's progress into the slider on each later frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadMissionLevel : MonoBehaviour
{
	private bool startLoading;
	private bool isLoading;
	private AsyncOperation asyncLoadLevel;

	public GameObject textLoading;

	public GameObject sliderSceneLoadingProgressBar;

	private Text loadingText;

	private Slider sliderLoadingProgressBar;

	private string levelNameToLoad;

	private int currentMissionLevel;

	void Awake()
	{
		// Restores normal time so this scene runs even if the previous scene set timeScale to 0.
		Time.timeScale = 1f;
	}

	void Start()
	{
		startLoading = false;
		textLoading.SetActive (false);
		sliderSceneLoadingProgressBar.SetActive (false);

		levelNameToLoad = GameConstants.LEVEL_NAME_MAIN_MENU;

		loadingText = textLoading.GetComponent<Text> ();
		sliderLoadingProgressBar = sliderSceneLoadingProgressBar.GetComponent<Slider> ();

		// GetInt returns 0 when the key has never been stored.
		currentMissionLevel = PlayerPrefs.GetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL);

		InitializeLoading (currentMissionLevel);
	}

	void Update()
	{
		if (startLoading) 
		{
			if (!isLoading) 
			{
				this.isLoading = true;

				// The coroutine assigns asyncLoadLevel before its first yield, so the else branch
				// has an operation to read from the next frame on.
				StartCoroutine("ShowSceneLoadingProgressBar");
			} 
			else 
			{
				sliderLoadingProgressBar.value = asyncLoadLevel.progress;
			}
		}
	}

	IEnumerator ShowSceneLoadingProgressBar()
	{
		asyncLoadLevel = Application.LoadLevelAsync (levelNameToLoad);
		yield return asyncLoadLevel;
	}

	private void InitializeLoading(int missionLevel)
	{
		// Both menu levels load the main menu scene; an unknown level returns early, leaving the
		// UI hidden and startLoading false, so nothing loads.
		if (GameConstants.MISSION_LEVEL_MAIN_MENU == missionLevel || GameConstants.MISSION_LEVEL_MISSION_LEVELS_MENU == missionLevel) {
			levelNameToLoad = GameConstants.LEVEL_NAME_MAIN_MENU;
		} else if (GameConstants.MISSION_LEVEL_1 == missionLevel) {
			levelNameToLoad = GameConstants.LEVEL_NAME_MISSION_LEVEL_1;
		} else if (GameConstants.MISSION_LEVEL_2 == missionLevel) {
			levelNameToLoad = GameConstants.LEVEL_NAME_MISSION_LEVEL_2;
		} else if (GameConstants.MISSION_LEVEL_3 == missionLevel) {
			levelNameToLoad = GameConstants.LEVEL_NAME_MISSION_LEVEL_3;
		} else if (GameConstants.MISSION_LEVEL_4 == missionLevel) {
			levelNameToLoad = GameConstants.LEVEL_NAME_MISSION_LEVEL_4;
		} else if (GameConstants.MISSION_LEVEL_5 == missionLevel) {
			levelNameToLoad = GameConstants.LEVEL_NAME_MISSION_LEVEL_5;
		} else if (GameConstants.MISSION_LEVEL_6 == missionLevel) {
			levelNameToLoad = GameConstants.LEVEL_NAME_MISSION_LEVEL_6;
		} else {
			return;
		}

		textLoading.SetActive (true);
		sliderSceneLoadingProgressBar.SetActive (true);

		startLoading = true;
		isLoading = false;
	}
}
