using UnityEngine;
using System.Collections.Generic;

namespace Rentelor
{
	/// <summary>
	/// Plays the background music on one AudioSource and each sound effect on a free one of a pool.
	/// Nothing of a kind plays while that kind is disabled.
	/// </summary>
	public class OGAudioMgr : Singleton<OGAudioMgr>
	{
		private AudioSource bgmSource;
		private List<AudioSource> sfxSources = new List<AudioSource>();
		private bool isBGMEnabled = true;
		private bool isSFXEnabled = true;

		private void Awake()
		{
			bgmSource = gameObject.AddComponent<AudioSource>();
		}

		public void playBGM(AudioClip clip, bool loop)
		{
			bgmSource.clip = clip;
			bgmSource.loop = loop;
			if (isBGMEnabled)
			{
				bgmSource.Play();
			}
		}

		public void pauseBGM()
		{
			bgmSource.Pause();
		}

		public void resumeBGM()
		{
			bgmSource.UnPause();
		}

		public void setBGMVolume(float volume)
		{
			bgmSource.volume = volume;
		}

		/// <summary>
		/// Disabling stops the music; enabling starts the current clip again.
		/// </summary>
		public void setEnabledBGM(bool isEnabled)
		{
			if (isEnabled && !isBGMEnabled && bgmSource.clip != null)
			{
				bgmSource.Play();
			}
			else if (!isEnabled)
			{
				bgmSource.Stop();
			}
			isBGMEnabled = isEnabled;
		}

		public void setEnabledSFX(bool isEnabled)
		{
			isSFXEnabled = isEnabled;
			if (!isEnabled)
			{
				sfxSources.ForEach(s => s.Stop());
			}
		}

		/// <summary>
		/// Plays a clip once. The arguments are name and value pairs: "pitch" and "volume".
		/// </summary>
		public void playSFX(AudioClip clip, params object[] args)
		{
			if (!isSFXEnabled)
			{
				return;
			}
			AudioSource source = sfxSources.Find(s => !s.isPlaying);
			if (source == null)
			{
				source = gameObject.AddComponent<AudioSource>();
				sfxSources.Add(source);
			}
			source.clip = clip;
			source.pitch = 1f;
			source.volume = 1f;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if ((string)args[i] == "pitch")
					source.pitch = System.Convert.ToSingle(args[i + 1]);
				else if ((string)args[i] == "volume")
					source.volume = System.Convert.ToSingle(args[i + 1]);
			}
			source.Play();
		}
	}
}
