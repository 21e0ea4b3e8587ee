using UnityEngine;
using Xunit;

public class MenuTests
{
	static void ToMainMenu(string prefsFile = null)
	{
		Play.Start(prefsFile);
		Host.Wait(5.2f);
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
	}
}
