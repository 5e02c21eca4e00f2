using UnityEngine;
using System.Collections;

/// <summary>
/// Listens to error messages from Unity Console and when an error message appears it shows up the fatal error dialog in the game.
/// </summary>
public class ErrorManager : MonoSingleton<ErrorManager>
{
	private static string[] messages_to_skip = new string[] 
	{
		"Actor::updateMassFromShapes",
		"You are trying to load data",
		"An invalid object handle was used",
		"-------- ",
        "failed compiling fragment shader",
        "GLSL error",
		"Stale touch detected!"
	};

	public bool ErrorHappened
	{
		get { return error_happend; }
	}

	private bool error_happend;
	private Transform dialog_container;
	public Application.LogCallback log_proxy;

	/// <summary>
	/// Attach this classes listener to Unity log message events.
	/// </summary>
	public void init(Transform error_dialog_container = null)
    {
        if (SettingsManager.read_bool("crash", false))
        {
            SettingsManager.write_bool("crash", false);
            crash_game();
        }

        error_happend = false;
		dialog_container = error_dialog_container;
		Application.RegisterLogCallback(null);
		Application.RegisterLogCallback(HandleLog);
	}

	/// <summary>
	/// Unity log message callback.
	/// Displays the error dialog and disable time if an error happends. 
	/// </summary>
	private void HandleLog(string logString, string stackTrace, LogType type)
	{
		if (log_proxy != null)
		{
			log_proxy(logString, stackTrace, type);
		}

		string msg = logString + "\n" + stackTrace.Replace("\n", "\n    ");        
        RtsDebug.add_full_log(msg);
      
        if (type == LogType.Exception || type == LogType.Error)
		{
			if (error_happend)
				return;

			foreach (string message_to_skip in messages_to_skip)
			{
				if (msg.Contains(message_to_skip))
				{
					if (message_to_skip == "An invalid object handle was used")
					{
						// For some reason 3d sounds can be destroyed early if we load a new scene
						// So we mute them if this exception appears
						MonoSingleton<SoundManager>.Instance.mute_all_sounds();
					}
					return;
				}
			}
			error_happend = true;
			RtsConsole.add_line("[FF0000]" + msg + "[-]");
			Config.request_queue.agony_request("log_client_error", new Hashtable(){{"error", msg}});

			StatisticsManager.track_error(logString, stackTrace);

			if (dialog_container == null)
				GenericBaseDialog<ErrorDialog>.show_dialog(null);
			else
				GenericBaseDialog<ErrorDialog>.show_dialog(dialog_container, null);

			Time.timeScale = 0;
		}
	}

    public void crash_game()
    {
        System.Collections.Generic.List<Texture2D> l = new System.Collections.Generic.List<Texture2D>();
        while (true)
        {
            Texture2D _t = new Texture2D(1024, 1024, TextureFormat.ARGB32, true);
            _t.Apply();
            l.Add(_t);
        }
    }

    public void crash_next_startup()
    {
        SettingsManager.write_bool("crash", true);
    }

    public void freeze_game()
    {
        while (true) { };
    }

	public void throw_error()
	{
		System.Collections.ArrayList array = new System.Collections.ArrayList();
		Debug.Log(array[3]);
	}
}
