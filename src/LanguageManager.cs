using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Localised strings from the Languages tables. The current language is the one saved in the
/// settings, else the social network's, else Config.DEFAULT_LANG, else the first table.
/// A key missing from the table comes back as the key itself.
/// </summary>
public static class LanguageManager
{
	private static Languages _languages;
	private static string _current_lang;
	private static bool _lang_guessed;

	private static Dictionary<string, Hashtable> tables
	{
		get
		{
			if (_languages == null)
			{
				_languages = new Languages();
			}
			return _languages.lang_list;
		}
	}

	public static string current_lang
	{
		get
		{
			if (_current_lang == null || (_lang_guessed && network_api() != null))
			{
				_current_lang = pick_language();
			}
			return _current_lang;
		}
	}

	/// <summary>
	/// The device locale, e.g. "ru_RU"; the game language when the device reports none.
	/// </summary>
	public static string current_locale
	{
		get
		{
			string name = CultureInfo.CurrentCulture.Name;
			return string.IsNullOrEmpty(name) ? current_lang : name.Replace('-', '_');
		}
	}

	public static string get_key(string key, params object[] args)
	{
		if (key == null)
		{
			return string.Empty;
		}
		Hashtable table;
		string value = null;
		if (tables.TryGetValue(current_lang, out table) && table[key] != null)
		{
			value = table[key].ToString();
		}
		if (value == null)
		{
			return key;
		}
		if (args == null || args.Length == 0)
		{
			return value;
		}
		try
		{
			return string.Format(value, args);
		}
		catch (FormatException)
		{
			return value;
		}
	}

	/// <summary>
	/// Switches to the next available language and saves the choice.
	/// </summary>
	public static void next_lang()
	{
		List<string> codes = available_languages();
		if (codes.Count == 0)
		{
			return;
		}
		int index = codes.IndexOf(current_lang);
		_current_lang = codes[(index + 1) % codes.Count];
		_lang_guessed = false;
		SettingsManager.language = _current_lang;
	}

	private static List<string> available_languages()
	{
		List<string> codes = new List<string>();
		IEnumerable configured = SharedConfig.avaliable_language;
		if (configured != null)
		{
			foreach (object code in configured)
			{
				if (code != null && tables.ContainsKey(code.ToString()) && !codes.Contains(code.ToString()))
				{
					codes.Add(code.ToString());
				}
			}
		}
		if (codes.Count == 0)
		{
			codes.AddRange(tables.Keys);
		}
		return codes;
	}

	private static string pick_language()
	{
		_lang_guessed = false;
		string saved = SettingsManager.language;
		if (!string.IsNullOrEmpty(saved) && tables.ContainsKey(saved))
		{
			return saved;
		}
		socialapi.SocApiNetwork api = network_api();
		if (api != null)
		{
			string network_lang = null;
			try
			{
				network_lang = api.getLanguage();
			}
			catch (Exception)
			{
				// the network's parameters may not be there yet
			}
			if (!string.IsNullOrEmpty(network_lang) && tables.ContainsKey(network_lang))
			{
				return network_lang;
			}
		}
		_lang_guessed = api == null;
		if (tables.ContainsKey(Config.DEFAULT_LANG))
		{
			return Config.DEFAULT_LANG;
		}
		foreach (string code in tables.Keys)
		{
			return code;
		}
		return Config.DEFAULT_LANG;
	}

	private static socialapi.SocApiNetwork network_api()
	{
		try
		{
			return socialapi.DORDAVIOSocApi.api;
		}
		catch (Exception)
		{
			return null;
		}
	}
}
