using UnityEngine;

/// <summary>
/// Local player settings, persisted through PlayerPrefs (bools are stored as 0/1 ints).
/// </summary>
public static class SettingsManager
{
	private const string KEY_AUTH_KEY = "auth_key";
	private const string KEY_USER_ID = "user_id";
	private const string KEY_BUILDINGS_DATA = "buildings_update_data";
	private const string KEY_CHAT_HIDE = "chat_hide";
	private const string KEY_CLAN_HELP_MSG = "clan_help_msg";
	private const string KEY_FRIEND_LIST = "friend_list_visible";
	private const string KEY_NEXT_RATE = "next_rate_dialog_time";
	private const string KEY_DAMAGE_TEXT = "show_damage_float_text";
	private const string KEY_SOUND_MUTED = "sound_muted";
	private const string KEY_MUSIC_MUTED = "music_muted";
	private const string KEY_LANGUAGE = "language";

	private static string _buildings_data;

	/// <summary>
	/// Loads the settings the rest of the game reads from Config (sound and music mutes).
	/// </summary>
	public static void init_settings()
	{
		Config.sound_muted = read_bool(KEY_SOUND_MUTED, false);
		Config.music_muted = read_bool(KEY_MUSIC_MUTED, false);
		_buildings_data = null;
	}

	#region raw access

	public static bool read_bool(string key, bool default_value = false)
	{
		return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) != 0 : default_value;
	}

	public static void write_bool(string key, bool value)
	{
		write_int(key, value ? 1 : 0);
	}

	public static int read_int(string key, int default_value = 0)
	{
		return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : default_value;
	}

	public static void write_int(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
	}

	public static string read_string(string key, string default_value = "")
	{
		return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : default_value;
	}

	public static void write_string(string key, string value)
	{
		PlayerPrefs.SetString(key, value ?? string.Empty);
		PlayerPrefs.Save();
	}

	#endregion

	#region named settings

	public static string auth_key
	{
		get { return read_string(KEY_AUTH_KEY); }
		set { write_string(KEY_AUTH_KEY, value); }
	}

	public static string user_id
	{
		get { return read_string(KEY_USER_ID); }
		set { write_string(KEY_USER_ID, value); }
	}

	/// <summary>
	/// LimitationManager's saved shop state (json); "" forgets it.
	/// </summary>
	public static string buildings_update_data
	{
		get
		{
			if (_buildings_data == null)
			{
				_buildings_data = read_string(KEY_BUILDINGS_DATA);
			}
			return _buildings_data;
		}
		set
		{
			_buildings_data = value ?? string.Empty;
			write_string(KEY_BUILDINGS_DATA, _buildings_data);
		}
	}

	/// <summary>
	/// Drops the in-memory copy of the buildings data, so it is read again from the prefs.
	/// </summary>
	public static void reset_buildings_data()
	{
		_buildings_data = null;
	}

	/// <summary>
	/// Chat users hidden by the player, as a json object.
	/// </summary>
	public static string chat_hide_data
	{
		get
		{
			string data = read_string(KEY_CHAT_HIDE);
			return string.IsNullOrEmpty(data) ? "{}" : data;
		}
		set { write_string(KEY_CHAT_HIDE, value); }
	}

	public static string clan_help_msg
	{
		get { return read_string(KEY_CLAN_HELP_MSG); }
		set { write_string(KEY_CLAN_HELP_MSG, value); }
	}

	public static bool friend_list_visible
	{
		get { return read_bool(KEY_FRIEND_LIST, true); }
		set { write_bool(KEY_FRIEND_LIST, value); }
	}

	public static int next_rate_dialog_time
	{
		get { return read_int(KEY_NEXT_RATE, 0); }
		set { write_int(KEY_NEXT_RATE, value); }
	}

	public static bool show_damage_float_text
	{
		get { return read_bool(KEY_DAMAGE_TEXT, true); }
		set { write_bool(KEY_DAMAGE_TEXT, value); }
	}

	public static bool sound_muted
	{
		get { return read_bool(KEY_SOUND_MUTED, false); }
		set { write_bool(KEY_SOUND_MUTED, value); }
	}

	public static bool music_muted
	{
		get { return read_bool(KEY_MUSIC_MUTED, false); }
		set { write_bool(KEY_MUSIC_MUTED, value); }
	}

	/// <summary>
	/// Volume for sounds played outside SoundManager (0 while sounds are muted).
	/// </summary>
	public static float sound_volume
	{
		get { return Config.sound_muted ? 0f : Config.SOUND_VOLUME; }
	}

	/// <summary>
	/// The language code the player picked, "" when never picked.
	/// </summary>
	public static string language
	{
		get { return read_string(KEY_LANGUAGE); }
		set { write_string(KEY_LANGUAGE, value); }
	}

	#endregion
}
