// Each test starts the example at scene 0, as a new player would, and plays through its commands.
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected Play()
	{
		CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
		MusicPlayer.Enabled = SoundPlayer.Enabled = true;
		Time.timeScale = 1;
		PlayerPrefs.SetInt("completed", 0);
		Program.Start();
	}

	protected static string Run(params string[] commands)
	{
		return string.Concat(commands.Select(Program.Run));
	}

	// Play, then the level button: scene 1
	protected static void ToGlobe()
	{
		Run("click 400 380", "click 295 225", "wait 0.1");
	}

	protected static bool Shows(string kind, string content)
	{
		return Engine.Shown.Any(drawing => drawing.kind == kind && drawing.content == content);
	}

	protected static T Find<T>() where T : Component
	{
		return (T)Object.FindObjectOfType(typeof(T));
	}
}
