using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sounds from Resources "NewSounds/<name>" (2D, or 3D at a world position) and the background
/// music for the current mode from the "music/<track>" bundles. Mutes live in Config and are
/// saved through SettingsManager.
/// </summary>
public class SoundManager : MonoSingleton<SoundManager>
{
	private const string SOUNDS_PATH = "NewSounds/";

	private readonly Dictionary<string, AudioClip> _clips = new Dictionary<string, AudioClip>();
	private AudioSource _sound_source;
	private AudioSource _music_source;
	private string _music_track;
	private bool _all_muted;

	private AudioSource sound_source
	{
		get
		{
			if (_sound_source == null)
			{
				_sound_source = gameObject.AddComponent<AudioSource>();
			}
			return _sound_source;
		}
	}

	private AudioSource music_source
	{
		get
		{
			if (_music_source == null)
			{
				_music_source = gameObject.AddComponent<AudioSource>();
				_music_source.loop = true;
			}
			return _music_source;
		}
	}

	public void play(string name)
	{
		AudioClip clip = get_clip(name);
		if (clip != null)
		{
			sound_source.PlayOneShot(clip, Config.SOUND_VOLUME);
		}
	}

	public void play(string name, Vector3 position)
	{
		AudioClip clip = get_clip(name);
		if (clip != null)
		{
			AudioSource.PlayClipAtPoint(clip, position, Config.SOUND_VOLUME);
		}
	}

	/// <summary>
	/// Plays the sound after a delay in seconds.
	/// </summary>
	public void play(string name, float delay)
	{
		StartCoroutine(play_later(name, delay));
	}

	private IEnumerator play_later(string name, float delay)
	{
		yield return new WaitForSeconds(delay);
		play(name);
	}

	private AudioClip get_clip(string name)
	{
		if (Config.sound_muted || _all_muted || string.IsNullOrEmpty(name))
		{
			return null;
		}
		AudioClip clip;
		if (!_clips.TryGetValue(name, out clip))
		{
			clip = Resources.Load(SOUNDS_PATH + name) as AudioClip;
			_clips[name] = clip;
		}
		return clip;
	}

	public void set_mode(SoundModes mode)
	{
		set_mode((int)mode);
	}

	/// <summary>
	/// Picks the music track for the mode: builder for the home base, battle for PvE, and the PvP
	/// battle track for everything else (start_attack passes 3).
	/// </summary>
	public void set_mode(int mode)
	{
		string track;
		switch (((SoundModes)mode).ToString())
		{
			case "Main_Building": track = "music_builder"; break;
			case "PVE": track = "music_battle"; break;
			default: track = "music_pvp_battle"; break;
		}
		if (track == _music_track)
		{
			return;
		}
		_music_track = track;
		music_source.Stop();
		ResourcesManager.Request("music/" + track, delegate(Object loaded) { on_music_loaded(track, loaded); });
	}

	private void on_music_loaded(string track, Object loaded)
	{
		AudioClip clip = loaded as AudioClip;
		if (clip == null || this == null || track != _music_track)
		{
			return;
		}
		music_source.clip = clip;
		update_music();
	}

	private void update_music()
	{
		if (_music_source == null)
		{
			return;
		}
		_music_source.volume = Config.MUSIC_VOLUME;
		if (Config.music_muted || _all_muted)
		{
			_music_source.Stop();
		}
		else if (_music_source.clip != null)
		{
			_music_source.Play();
		}
	}

	/// <summary>
	/// Toggles the sound effects and saves the choice.
	/// </summary>
	public void mute_sound()
	{
		Config.sound_muted = !Config.sound_muted;
		SettingsManager.sound_muted = Config.sound_muted;
	}

	/// <summary>
	/// Toggles the music and saves the choice.
	/// </summary>
	public void mute_music()
	{
		Config.music_muted = !Config.music_muted;
		SettingsManager.music_muted = Config.music_muted;
		update_music();
	}

	/// <summary>
	/// Silences everything for the rest of the session without touching the saved settings.
	/// </summary>
	public void mute_all_sounds()
	{
		_all_muted = true;
		if (_sound_source != null)
		{
			_sound_source.Stop();
		}
		update_music();
	}
}
