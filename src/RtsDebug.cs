using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Game logging: messages go to the Unity log, and every line the log callback sees is also kept
/// in a bounded full-log buffer that Shift+L saves (Scene) for bug reports.
/// </summary>
public static class RtsDebug
{
	public const int MAX_FULL_LOG = 2000;

	private static readonly List<string> _full_log = new List<string>();

	public static void Log(object message)
	{
		Debug.Log(message);
	}

	public static void LogWarning(object message)
	{
		Debug.LogWarning(message);
	}

	public static void add_full_log(string message)
	{
		lock (_full_log)
		{
			_full_log.Add("[" + DateTime.Now.ToString("HH:mm:ss") + "] " + message);
			if (_full_log.Count > MAX_FULL_LOG)
			{
				_full_log.RemoveRange(0, _full_log.Count - MAX_FULL_LOG);
			}
		}
	}

	public static string get_full_log()
	{
		lock (_full_log)
		{
			StringBuilder sb = new StringBuilder();
			foreach (string line in _full_log)
			{
				sb.Append(line).Append('\n');
			}
			return sb.ToString();
		}
	}
}
