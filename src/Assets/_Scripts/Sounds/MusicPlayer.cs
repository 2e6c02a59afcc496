/*
 * Plays random clips from the Resources "Music" folder one after another, never looping one;
 * Update starts a new track whenever the source goes silent and stops playback while Enabled is
 * false.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent (typeof (AudioSource))]
public class MusicPlayer : MonoBehaviour
{
	
	public static bool Enabled=true;
	public static MusicPlayer Instance;
	private List<AudioClip> sounds;
	private bool looped;

	void Start ()
	{
		Instance = this;
		sounds = new List<AudioClip>();
		LoadSounds();
		PlayRandomTrack();
	}

	void LoadSounds ()
	{
		Object[] unfilteredSounds = Resources.LoadAll("Music");
		foreach (Object obj in unfilteredSounds) 
		{
			AudioClip clip = (AudioClip)obj;
			sounds.Add(clip);
		}
	}

	private void Play (int i)
	{
		if(Enabled)
		{
			try
			{
				GetComponent<AudioSource>().clip=sounds[i];
				GetComponent<AudioSource>().loop=false;
				GetComponent<AudioSource>().Play();
			}
			catch
			{
				
			}
		}
	}

	void Update ()
	{
		if(!Enabled)
		{
			GetComponent<AudioSource>().Stop();
		}
		else if(!GetComponent<AudioSource>().isPlaying)
		{
			PlayRandomTrack();
		}
	}

	private void PlayRandomTrack ()
	{
		// With no clips Range returns 0, the index in Play throws, and its catch leaves the source
		// silent.
		int track = Random.Range(0, sounds.Count);
		Play(track);
	}
}
