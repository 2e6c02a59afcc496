// Jobs 16 and 17: music and sounds.
using UnityEngine;
using Xunit;

public class SoundTests : Play
{
	[Fact]
	public void MusicPlaysTracksInTurnAndStopsWhileOff()
	{
		Assert.Matches("Main Camera plays track[12]", Program.Start());
		// The tracks last 3 and 5 seconds, so within 6 seconds the playing one stops and a track
		// starts again.
		Assert.Matches("Main Camera stops track[12]\n> Main Camera plays track[12]", Run("wait 6"));
		Run("click 40 40");
		Assert.Contains("Main Camera stops", Run("click 310 240"));
		Assert.DoesNotContain("plays", Run("wait 6"));
		Assert.Contains("Main Camera plays", Run("click 310 240", "wait 0.1"));
	}

	[Fact]
	public void AForcedSoundMutesTheMusicForItsLength()
	{
		ToGlobe();
		AudioSource music = MusicPlayer.Instance.GetComponent<AudioSource>();
		SoundPlayer.PlaySound("click", false);
		Assert.False(music.mute);
		SoundPlayer.PlaySound("click", true);
		Assert.Equal(new[] { "click played once", "click played once" }, Engine.Told);
		// The click clip lasts 1 s. A forced play mutes the music until between 0.9 and 1.1 s
		// later, and a plain play does not mute it.
		Run("wait 0.9");
		Assert.True(music.mute);
		Run("wait 0.2");
		Assert.False(music.mute);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ALoopSoundStartsAgainOnlyWhenItHasStopped()
	{
		ToGlobe();
		SoundPlayer player = Find<SoundPlayer>();
		Assert.True(player.PlayLoopSound("click"));
		Assert.False(player.PlayLoopSound("click"));
		// A second loop play while the clip still plays returns false. Once its 1 s length has
		// passed, the clip stops and can start again.
		Assert.Contains("Main Camera stops click", Run("wait 1.1"));
		Assert.True(player.PlayLoopSound("click"));
	}

	[Fact]
	public void WithSoundOffNothingPlays()
	{
		ToGlobe();
		SoundPlayer.Enabled = false;
		SoundPlayer.PlaySound("click", true);
		Assert.False(Find<SoundPlayer>().PlayLoopSound("click"));
		// With sound off, nothing is told and the music stays unmuted.
		Assert.Empty(Engine.Told);
		Assert.False(MusicPlayer.Instance.GetComponent<AudioSource>().mute);
	}
}
