/*
 * Loads every clip from the Resources "Sounds" folder into a static dictionary keyed by clip name
 * and plays them by name, either one-shot through PlaySound or on one reused AudioSource per name
 * through PlayLoopSound. A forced PlaySound mutes the MusicPlayer source for the clip's length,
 * and Update counts that time down and unmutes it. Awake must have run first, and forced sounds
 * also need a started MusicPlayer.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundPlayer : MonoBehaviour
{
	
	public static bool Enabled=true;
	public static SoundPlayer instance;
	private static Dictionary<string,AudioClip> sounds;
	private static Dictionary<string,AudioSource> soundsLooped;
//----------------------------------------
// SOUND MUTE
	private static bool muteMusicMode;
	private static float muteMusic;
//----------------------------------------

	void Awake ()
	{
		instance = this;
		sounds = new Dictionary<string,AudioClip>();
		soundsLooped = new Dictionary<string, AudioSource>();
		LoadSounds();
	}

	void LoadSounds ()
	{
		Object[] unfilteredSounds = Resources.LoadAll("Sounds");
		foreach (Object obj in unfilteredSounds) 
		{
			AudioClip clip = (AudioClip)obj;
			// A second clip with the same name makes Add throw.
			sounds.Add(clip.name,clip);
		}
	}
	
	void Update()
	{
		if(MusicPlayer.Enabled && muteMusicMode)
		{
			// Time scale is held at 1 so deltaTime advances the countdown, and is set to 0 once it
			// ends.
			if(Time.deltaTime==0)
			{
				Time.timeScale=1;
			}
			
			if(muteMusic>0)
			{
				muteMusic-=Time.deltaTime;
			}
			else
			{
				Time.timeScale=0;
				MusicPlayer.Instance.GetComponent<AudioSource>().mute=false;
				muteMusicMode=false;
			}
		}
	}
	
	public bool PlayLoopSound(string name)
	{
		if(Enabled)
		{
			// Returns true only when this call started playback.
			if(!soundsLooped.ContainsKey(name))
			{
				soundsLooped.Add(name,gameObject.AddComponent<AudioSource>());
				soundsLooped[name].clip=sounds[name];
				soundsLooped[name].Play();
				return true;
			}
			else
			{
				if(!soundsLooped[name].isPlaying)
				{
					soundsLooped[name].Play();
					return true;
				}
			}
			return false;
		}
		return false;
	}
	public static void PlaySound(string name,bool forced)
	{
		if(Enabled)
		{
			if(forced)
			{
				Time.timeScale=1;
				muteMusicMode=true;
				muteMusic=sounds[name].length;
				MusicPlayer.Instance.GetComponent<AudioSource>().mute=true;
			}
			AudioSource.PlayClipAtPoint(sounds[name],Vector3.zero);
		}
	}
}
