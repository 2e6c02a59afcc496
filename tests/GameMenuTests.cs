// Jobs 12-15: info labels, banner, pause, win and game over in scene 1.
using System.IO;
using UnityEngine;
using Xunit;

public class GameMenuTests : Play
{
	[Fact]
	public void InfoLabelsShowWhenOnAndTheBannerAlways()
	{
		ToGlobe();
		// LeftUpText and CenterText are set, but their labels stay hidden until LeftUpInfo and
		// CenterInfo are on. The Banner texture is drawn either way, named after its field by
		// Scenes.Blank.
		Run("set UserInterface.LeftUpText Score", "set UserInterface.CenterText 12", "show");
		Assert.True(Shows("texture", "Banner"));
		Assert.False(Shows("label", "Score") || Shows("label", "12"));
		Run("set UserInterface.LeftUpInfo true", "set UserInterface.CenterInfo true", "show");
		Assert.True(Shows("label", "Score") && Shows("label", "12"));
	}

	[Fact]
	public void PauseStopsTimeAndResumeGoesOn()
	{
		ToGlobe();
		Run("wait 5", "click 760 50", "show");
		Assert.True(Shows("button", "MenuButton") && Shows("button", "RestartButton") && Shows("button", "PlayButton"));
		Quaternion globe = Find<GlobeCameraController>().earth.rotation;
		// Scene 1 sets PauseTimeScale to 0, so Engine.Step makes Time.deltaTime zero and two more
		// seconds must leave the globe's rotation as it was.
		Run("wait 2");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(globe, Find<GlobeCameraController>().earth.rotation);
		Run("click 520 240", "show");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Find<UserInterface>().IsGameMenuActive);
		Assert.True(Shows("button", "PauseButton"));
	}

	[Theory]
	[InlineData("click 280 240", "scene 0 loaded")]
	[InlineData("click 400 240", "scene 1 loaded")]
	public void PauseMenuAndRestartLoadTheirScenes(string click, string loaded)
	{
		ToGlobe();
		// The game menu's buttons sit at x 280, 400 and 520 on row 240: menu loads scene 0 and
		// restart reloads scene 1.
		Assert.Contains(loaded, Run("click 760 50", click));
	}

	[Fact]
	public void WinSavesProgressAndOffersNoNextLevelAfterTheLast()
	{
		ToGlobe();
		Run("set UserInterface.Win true", "wait 1", "show");
		// A single text drawing means only the English win text is shown under en-US.
		Assert.Single(Engine.Shown, drawing => drawing.kind == "text");
		Assert.True(Shows("text", "You win!") && Shows("button", "MenuButton") && Shows("button", "RestartButton"));
		// Engine.Scenes holds two builders, so levelCount is 2 and level 1 has no scene after it.
		Assert.False(Shows("button", "NextLevelButton"));
		Assert.Equal(1, PlayerPrefs.GetInt("completed"));
		// PlayerPrefs.Save writes each pair as a key=value line, so completed=1 in the file shows
		// the progress reached disk.
		Assert.Contains("completed=1", File.ReadAllText("PlayerPrefs.txt"));
		Assert.Contains("scene 1 loaded", Run("click 400 240"));
		Run("set UserInterface.Win true");
		Assert.Contains("scene 0 loaded", Run("click 280 240"));
	}

	[Fact]
	public void ProgressIsSavedOnlyWhenStoredAndNeverLowered()
	{
		ToGlobe();
		// With storing off, the win leaves completed at the 0 that Play set. With storing on, the
		// stored 3 is above level 1 and must not drop.
		Run("set UserInterface.CompletedLevelStore false", "set UserInterface.Win true");
		Assert.Equal(0, PlayerPrefs.GetInt("completed"));
		PlayerPrefs.SetInt("completed", 3);
		Run("set UserInterface.CompletedLevelStore true");
		Assert.Equal(3, PlayerPrefs.GetInt("completed"));
	}

	[Fact]
	public void NextLevelIsOfferedWhenANextSceneExists()
	{
		ToGlobe();
		// With LevelNumber 0, scene 1 follows, so the button at x 520 becomes the next level and
		// loads scene 1.
		Run("set UserInterface.LevelNumber 0", "set UserInterface.Win true", "show");
		Assert.True(Shows("button", "NextLevelButton"));
		Assert.Contains("scene 1 loaded", Run("click 520 240"));
	}

	[Theory]
	[InlineData(true, "Game over\n (Record: 7)")]
	[InlineData(false, "Game over")]
	public void GameOverShowsTheRecordOnlyWithShowOldScores(bool showOldScores, string text)
	{
		ToGlobe();
		Run("set UserInterface.ShowOldScores " + showOldScores, "set UserInterface.OldScores 7", "set UserInterface.GameOver true", "wait 1", "show");
		Assert.Single(Engine.Shown, drawing => drawing.kind == "text");
		Assert.True(Shows("text", text));
		Assert.True(Shows("button", "MenuButton") && Shows("button", "RestartButton"));
		Assert.Contains("scene 0 loaded", Run("click 280 240"));
	}
}
