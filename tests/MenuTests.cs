/*
 * Drive the app from a fresh boot through the splash and the main menu with simulated taps, key
 * presses and waits. The tests check which panels are active, whether the menu music plays, what
 * is stored in player prefs, which ads show and which level ends up loaded. Each test starts over
 * through Play.Start. ToMainMenu adds the 5.2 seconds the splash needs before level 1, the menu
 * scene, is loaded.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The prefs path goes on to Play.Start. Giving two calls the same path lets the second start
	/// read what the first one saved, as the toggle test does.
	/// </summary>
	static void ToMainMenu(string prefsFile = null)
	{
		Play.Start(prefsFile);
		Host.Wait(5.2f);
	}

	[Fact]
	public void SplashDrawsItsTextureThenTheMainMenuComesAfterFiveSeconds()
	{
		Play.Start();
		// 4.8 and then 0.4 more seconds bracket the five-second splash: level 0 is still loaded at
		// 4.8 s and level 1 is loaded at 5.2 s.
		Host.Wait(4.8f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("splash", Engine.drawn);
		Host.Wait(0.4f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Play.Active("PanelMainMenu"));
	}

	[Fact]
	public void PlayAndSettingsOpenTheirPanelsAndBackOrEscapeReturns()
	{
		ToMainMenu();
		Host.Tap("Play");
		Assert.True(Play.Active("PanelMissions"));
		Assert.False(Play.Active("PanelMainMenu"));
		Host.Key(KeyCode.Escape);
		Assert.True(Play.Active("PanelMainMenu"));
		Host.Tap("Settings");
		Assert.True(Play.Active("PanelSettings"));
		Host.Key(KeyCode.Escape);
		Assert.True(Play.Active("PanelMainMenu"));
		Host.Tap("Play");
		// Back is checked from the missions panel as a second way out besides Escape.
		Host.Tap("Back");
		Assert.True(Play.Active("PanelMainMenu"));
	}

	[Fact]
	public void EscapeOnTheMainMenuTogglesTheQuitPanelAndTheMusic()
	{
		ToMainMenu();
		AudioSource music = Play.On<AudioSource>("MenuMusic");
		Assert.True(music.isPlaying);
		Host.Key(KeyCode.Escape);
		Assert.True(Play.Active("PanelQuit"));
		Assert.False(Play.Active("PanelMainMenu"));
		Assert.False(music.isPlaying);
		Host.Key(KeyCode.Escape);
		Assert.False(Play.Active("PanelQuit"));
		Assert.True(music.isPlaying);
		// A third Escape opens the quit panel again so that No can be checked as another way to
		// close it.
		Host.Key(KeyCode.Escape);
		Host.Tap("No");
		Assert.True(Play.Active("PanelMainMenu"));
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void YesQuitsAndResetsAStoredLevelsMenu()
	{
		Play.Start();
		// The key is set after the boot but before the wait. The menu scene that loads at 5.2 s
		// finds the levels-menu value and opens the missions panel instead of the main one.
		PlayerPrefs.SetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_MISSION_LEVELS_MENU);
		Host.Wait(5.2f);
		Assert.True(Play.Active("PanelMissions"));
		// From the missions panel the first Escape returns to the main menu and the second opens
		// the quit panel.
		Host.Key(KeyCode.Escape);
		Host.Key(KeyCode.Escape);
		Host.Tap("Yes");
		Assert.True(Engine.quit);
		Assert.Equal(GameConstants.MISSION_LEVEL_MAIN_MENU, PlayerPrefs.GetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL));
	}

	[Fact]
	public void MoreOpensTheStoreAndShareSharesTheGame()
	{
		ToMainMenu();
		Host.Tap("More");
		Host.Tap("Share");
		Assert.Contains(Engine.log, l => l.StartsWith("open url: https://"));
		Assert.Contains(Engine.log, l => l.StartsWith("share: ") && l.Contains("https://"));
	}

	[Fact]
	public void SoundAndMusicTogglesAreSavedShownAndKeptAtTheNextStart()
	{
		string prefs = Path.GetTempFileName();
		// GetTempFileName creates the file, so it is deleted to leave a path with no file. The
		// first start then begins with no saved prefs.
		File.Delete(prefs);
		ToMainMenu(prefs);
		Host.Tap("Settings");
		Assert.Equal("on", Play.On<Image>("Sound").sprite.name);
		Host.Tap("Sound");
		Host.Tap("Music");
		Assert.Equal("off", Play.On<Image>("Sound").sprite.name);
		Assert.Equal("off", Play.On<Image>("Music").sprite.name);
		Assert.False(Play.On<AudioSource>("MenuMusic").isPlaying);

		// Same path, so this start reads the toggles saved above. Deleting the file right away
		// removes the temp file, and the checks that follow show the values were already read at
		// start.
		ToMainMenu(prefs);
		File.Delete(prefs);
		Assert.Equal(GameConstants.OFF, PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF));
		Assert.False(Play.On<AudioSource>("MenuMusic").isPlaying);
		Host.Tap("Settings");
		Assert.Equal("off", Play.On<Image>("Music").sprite.name);
		Host.Tap("Music");
		Assert.True(Play.On<AudioSource>("MenuMusic").isPlaying);
	}

	[Fact]
	public void MissionButtonsFollowTheUnlockedCountAndALockedOneDoesNothing()
	{
		Play.Start();
		// With three missions unlocked, Mission4 is locked: tapping it must leave level 1 loaded,
		// while Mission3 leads to the scene named MissionLevel3.
		PlayerPrefs.SetInt(GameConstants.KEY_TOTAL_UNLOCKED_MISSIONS, 3);
		Host.Wait(5.2f);
		Host.Tap("Play");
		Host.Tap("Mission4");
		Host.Wait(0.5f);
		Assert.Equal(1, Application.loadedLevel);
		Host.Tap("Mission3");
		Host.Wait(0.5f);
		Assert.Equal("MissionLevel3", Engine.LevelName(Application.loadedLevel));
	}

	[Fact]
	public void AdsShowOnceARunOneAndAHalfSecondsAfterTheMenuStarts()
	{
		ToMainMenu();
		// Nothing shows 1.3 s after the menu, and both the banner and the interstitial show by 1.6
		// s.
		Host.Wait(1.3f);
		Assert.Empty(AdsManager.SharedObject().showing);
		Host.Wait(0.3f);
		Assert.Contains("banner", AdsManager.SharedObject().showing);
		Assert.Contains("admob interstitial", AdsManager.SharedObject().showing);
		// Reloading the menu and waiting past the delay again must leave exactly one interstitial
		// entry in the log.
		Engine.Load(1);
		Host.Wait(2f);
		Assert.Single(Engine.log.FindAll(l => l == "ad shown: admob interstitial"));
	}

	[Fact]
	public void AnUnlockedMissionLoadsThroughTheLoadingSceneAndItsProgressBar()
	{
		ToMainMenu();
		Host.Tap("Play");
		Host.Tap("Mission1");
		// Three frames in, the loading scene is current and its slider is above zero. 0.2 s later
		// the mission scene has replaced it.
		Host.Wait(Host.Step * 3);
		Assert.Equal("LoadingLevel", Engine.LevelName(Application.loadedLevel));
		Assert.True(Play.On<Slider>("SliderLoading").value > 0f);
		Host.Wait(0.2f);
		Assert.Equal("MissionLevel1", Engine.LevelName(Application.loadedLevel));
	}
}
