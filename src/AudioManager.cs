using UnityEngine;
using System;
using BuildVersionInfo;

public class AudioManager : MonoBehaviourSingleton<AudioManager>
{
	[Serializable]
	public class SoundClip
	{
		public Sound sound;
		public AudioClip clip;
	}

	public SoundClip[] sounds = new SoundClip[0];

	/// <summary>
	/// Plays the clip set for that sound; a sound without a clip plays nothing.
	/// </summary>
	public void Play(Sound sound)
	{
		SoundClip soundClip = Array.Find(sounds, s => s.sound == sound);
		if (soundClip == null)
		{
			return;
		}

		AudioSource source = GetComponent<AudioSource>();
		if (source == null)
		{
			source = gameObject.AddComponent<AudioSource>();
		}
		source.PlayOneShot(soundClip.clip);
	}
}
