using System;

/// <summary>
/// Starts the session's full log (RtsDebug) with a header line; init() runs once per start.
/// </summary>
public class LogManager : Singleton<LogManager>
{
	private bool _inited;

	public void init()
	{
		if (_inited)
		{
			return;
		}
		_inited = true;
		RtsDebug.add_full_log("Session started " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ", version " + SharedConfig.version);
	}
}
