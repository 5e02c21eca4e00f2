using System;
using System.Globalization;
using System.Text;

/// <summary>
/// Text formatting for numbers, durations and dates, and clean-up of user-typed text.
/// Duration units come from the language keys days_short, hours_short, minutes_short, seconds_short.
/// </summary>
public static class StringHelper
{
	private static readonly int[] TIME_UNITS = { 86400, 3600, 60, 1 };
	private static readonly string[] TIME_KEYS = { "days_short", "hours_short", "minutes_short", "seconds_short" };

	/// <summary>
	/// Groups thousands with the separator: 1234567 -> "1 234 567".
	/// </summary>
	public static string format_cost(this int value, string separator = " ")
	{
		return format_cost((long)value, separator);
	}

	public static string format_cost(long value, string separator = " ")
	{
		string digits = Math.Abs(value).ToString(CultureInfo.InvariantCulture);
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < digits.Length; i++)
		{
			if (i > 0 && (digits.Length - i) % 3 == 0)
			{
				sb.Append(separator);
			}
			sb.Append(digits[i]);
		}
		return value < 0 ? "-" + sb : sb.ToString();
	}

	/// <summary>
	/// Grouped integer part plus up to two decimals when the value has a fraction: 1234.5 -> "1 234.5".
	/// </summary>
	public static string format_cost(double value, string separator = " ")
	{
		value = Math.Round(value, 2);
		long whole = (long)Math.Truncate(value);
		string fraction = Math.Abs(value - whole).ToString("0.##", CultureInfo.InvariantCulture);
		string result = (value < 0 && whole == 0 ? "-" : "") + format_cost(whole, separator);
		return fraction == "0" ? result : result + fraction.Substring(1);
	}

	/// <summary>
	/// A duration in the largest units, at most <paramref name="parts"/> of them starting at the
	/// largest non-zero unit, zero units left out: 93784 s with 2 parts -> "1д 2ч".
	/// </summary>
	public static string seconds_to_time(this float seconds, int parts = 2)
	{
		long total = (long)Math.Ceiling(Math.Max(0f, seconds));
		int first = TIME_UNITS.Length - 1;
		for (int i = 0; i < TIME_UNITS.Length; i++)
		{
			if (total >= TIME_UNITS[i])
			{
				first = i;
				break;
			}
		}
		StringBuilder sb = new StringBuilder();
		long rest = total;
		for (int i = 0; i < TIME_UNITS.Length; i++)
		{
			long amount = rest / TIME_UNITS[i];
			rest %= TIME_UNITS[i];
			if (i < first || i >= first + Math.Max(1, parts))
			{
				continue;
			}
			if (amount == 0 && !(i == first && total == 0))
			{
				continue;
			}
			if (sb.Length > 0)
			{
				sb.Append(' ');
			}
			sb.Append(amount).Append(LanguageManager.get_key(TIME_KEYS[i]));
		}
		return sb.ToString();
	}

	/// <summary>
	/// A countdown as "HH:MM:SS" (days counted into the hours).
	/// </summary>
	public static string seconds_to_timer(int seconds)
	{
		seconds = Math.Max(0, seconds);
		return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
	}

	/// <summary>
	/// A unix time in local time: "dd.MM.yyyy", or "dd.MM.yyyy HH:mm" when date_only is false.
	/// </summary>
	public static string time_to_date(int unix_time, bool date_only = true)
	{
		DateTime date = DateTimeOffset.FromUnixTimeSeconds(unix_time).LocalDateTime;
		return date.ToString(date_only ? "dd.MM.yyyy" : "dd.MM.yyyy HH:mm", CultureInfo.InvariantCulture);
	}

	public static byte[] GetBytes(string str)
	{
		return Encoding.UTF8.GetBytes(str ?? string.Empty);
	}

	/// <summary>
	/// Drops characters outside the Basic Multilingual Plane (emoji and the like, 4 bytes in UTF-8).
	/// </summary>
	public static string RemoveSurrogateParis(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return text;
		}
		StringBuilder sb = new StringBuilder(text.Length);
		for (int i = 0; i < text.Length; i++)
		{
			if (char.IsHighSurrogate(text[i]) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
			{
				i++;
				continue;
			}
			sb.Append(text[i]);
		}
		return sb.ToString();
	}

	/// <summary>
	/// Drops what the chat can't carry: lone surrogates, control characters other than line breaks
	/// and tabs, and non-characters.
	/// </summary>
	public static string stripNonASCII(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return text;
		}
		StringBuilder sb = new StringBuilder(text.Length);
		foreach (char c in text)
		{
			if (char.IsSurrogate(c) || c == '\uFFFE' || c == '\uFFFF' || (char.IsControl(c) && c != '\n' && c != '\t'))
			{
				continue;
			}
			sb.Append(c);
		}
		return sb.ToString();
	}
}
