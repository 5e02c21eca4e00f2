using System.Collections.Generic;

/// <summary>
/// In-game console lines (NGUI colour codes allowed) shown by ConsoleDialog, which prints the last 100.
/// </summary>
public static class RtsConsole
{
	public const int MAX_LINES = 500;

	private static readonly List<string> _log = new List<string>();

	public static List<string> log
	{
		get { return _log; }
	}

	public static void add_line(string line)
	{
		_log.Add(line);
		if (_log.Count > MAX_LINES)
		{
			_log.RemoveRange(0, _log.Count - MAX_LINES);
		}
		RtsDebug.add_full_log("[console] " + line);
	}
}
