/// <summary>
/// Settings keys, on/off values, mission numbers, kill targets, dialog box names and scene names
/// shared by the scripts.
/// </summary>
public class GameConstants {
	/// <summary>
	/// These are the integer values for the on/off settings. PlayerPrefs here holds integers, as
	/// Host.Show lists them.
	/// </summary>
	public const int ON = 1;
	public const int OFF = 0;

	/// <summary>
	/// These keys name the PlayerPrefs entries.
	/// </summary>
	public const string KEY_SOUND_ON_AND_OFF = "SoundOnAndOff";
	public const string KEY_BACKGROUND_MUSIC_ON_AND_OFF = "BackgroundMusicOnAndOff";
	public const string KEY_CURRENT_MISSION_LEVEL = "CurrentMissionLevel";
	public const string KEY_TOTAL_UNLOCKED_MISSIONS = "TotalUnlockedMissions";
	public const string KEY_TOTAL_MISSION_LEVELS = "TotalMissionLevels";

	/// <summary>
	/// Missions are numbered 1 to 6, like the MissionLevel scenes, so mission n builds at index n +
	/// 2.
	/// </summary>
	public const int MISSION_LEVEL_1 = 1;
	public const int MISSION_LEVEL_2 = 2;
	public const int MISSION_LEVEL_3 = 3;
	public const int MISSION_LEVEL_4 = 4;
	public const int MISSION_LEVEL_5 = 5;
	public const int MISSION_LEVEL_6 = 6;
	public const int TOTAL_MISSION_LEVELS = 6;
	/// <summary>
	/// The menu values are negative, so they never match a mission number.
	/// </summary>
	public const int MISSION_LEVEL_MAIN_MENU = -1;
	public const int MISSION_LEVEL_MISSION_LEVELS_MENU = -2;

	/// <summary>
	/// Kill targets grow by 2 per mission, from 10 for mission 1 to 20 for mission 6.
	/// </summary>
	public const int TARGET_KILLS_MISSION_LEVEL_1 = 10;
	public const int TARGET_KILLS_MISSION_LEVEL_2 = 12;
	public const int TARGET_KILLS_MISSION_LEVEL_3 = 14;
	public const int TARGET_KILLS_MISSION_LEVEL_4 = 16;
	public const int TARGET_KILLS_MISSION_LEVEL_5 = 18;
	public const int TARGET_KILLS_MISSION_LEVEL_6 = 20;

	/// <summary>
	/// These names pick the dialog box to show.
	/// </summary>
	public const string DIALOG_BOX_MAIN = "Main";
	public const string DIALOG_BOX_MISSION_COMPLETE = "MissionComplete";
	public const string DIALOG_BOX_MISSION_FAILED = "MissionFailed";
	public const string DIALOG_BOX_MISSION_PAUSE = "MissionPause";
	public const string DIALOG_BOX_MAIN_MENU = "MainMenu";
	public const string DIALOG_BOX_MISSIONS = "Missions";
	public const string DIALOG_BOX_SETTINGS = "Settings";
	public const string DIALOG_BOX_QUIT = "Quit";

	/// <summary>
	/// Scenes registers the main menu under this constant but builds the mission names as
	/// "MissionLevel" + n, so these strings must match that pattern.
	/// </summary>
	public const string LEVEL_NAME_MAIN_MENU = "MainMenu";
	public const string LEVEL_NAME_MISSION_LEVEL_1 = "MissionLevel1";
	public const string LEVEL_NAME_MISSION_LEVEL_2 = "MissionLevel2";
	public const string LEVEL_NAME_MISSION_LEVEL_3 = "MissionLevel3";
	public const string LEVEL_NAME_MISSION_LEVEL_4 = "MissionLevel4";
	public const string LEVEL_NAME_MISSION_LEVEL_5 = "MissionLevel5";
	public const string LEVEL_NAME_MISSION_LEVEL_6 = "MissionLevel6";
}
