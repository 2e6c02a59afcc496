// Jobs 1-5: the main menu of scene 0.
using System.Globalization;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Theory]
	[InlineData("en-US", "PlayButtonEn")]
	[InlineData("ru-RU", "PlayButtonRu")]
	public void StartMenuShowsBackgroundTitleBannerAndButtons(string culture, string play)
	{
		// Program.Start runs again so the menu is rebuilt under the culture set after the
		// constructor.
		CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo(culture);
		Program.Start();
		Run("show");
		foreach (string texture in new[] { "MainMenuBackground", "MainMenuTitle", "Banner" })
			Assert.True(Shows("texture", texture), texture);
		foreach (string button in new[] { play, "OptionsButton", "CloseButton" })
			Assert.True(Shows("button", button), button);
	}

	[Fact]
	public void PlayOpensTheLevelChoiceWhenLevelChangeIsOn()
	{
		// Scenes turns LevelChange on, so Play at 400 380 opens the level choice, whose one
		// texture is named Level1. The click at 760 40 goes back.
		Run("click 400 380", "show");
		Assert.True(Shows("button", "Level1"));
		Run("click 760 40", "show");
		Assert.True(Shows("button", "PlayButtonEn"));
	}

	[Fact]
	public void PlayLoadsLevelOneWhenLevelChangeIsOff()
	{
		Run("set MainMenu.LevelChange false");
		Assert.Contains("scene 1 loaded", Run("click 400 380"));
	}

	[Fact]
	public void AnOpenLevelLoadsItsScene()
	{
		Assert.Contains("scene 1 loaded", Run("click 400 380", "click 295 225"));
	}

	[Fact]
	public void ALockedLevelShowsLockedButtonAndDoesNothing()
	{
		// With LockedLevels on, completed -1 locks the first level: its button is drawn as
		// LockedButton and loads nothing.
		PlayerPrefs.SetInt("completed", -1);
		Assert.DoesNotContain("loaded", Run("click 400 380", "click 295 225", "show"));
		Assert.True(Shows("button", "LockedButton"));
		Assert.False(Shows("button", "Level1"));
	}

	[Fact]
	public void OptionsTurnMusicAndSoundOffAndOn()
	{
		Run("click 40 40");
		// The buttons at x 310 and 490 toggle music and sound. Turning music off stops the
		// camera's source.
		Assert.Contains("Main Camera stops", Run("click 310 240", "click 490 240", "show"));
		Assert.False(MusicPlayer.Enabled || SoundPlayer.Enabled || Camera.main.audio.enabled);
		Assert.True(Shows("button", "MusicButtonOff") && Shows("button", "SoundButtonOff"));
		Assert.Contains("Main Camera plays", Run("click 310 240", "click 490 240", "show"));
		Assert.True(MusicPlayer.Enabled && SoundPlayer.Enabled && Camera.main.audio.enabled);
		Assert.True(Shows("button", "MusicButtonOn") && Shows("button", "SoundButtonOn"));
		Run("click 760 40", "show");
		Assert.True(Shows("button", "OptionsButton"));
	}

	[Fact]
	public void CloseQuits()
	{
		// Application.Quit sets Engine.Quit and tells the host quit.
		Assert.Contains("quit", Run("click 5 300", "click 760 40"));
		Assert.True(Engine.Quit);
	}
}
