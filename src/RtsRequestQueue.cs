/*
 * Connects the request queue to the game scene and UI. Local commands start from the scene's JSON
 * state, and their results load back into it. Server replies load through Config.scene.load_json,
 * and a lost connection disconnects the scene with localized text. Every request carries the
 * reward seed, and server requests also get the social API parameters.
 */
using System.Collections;
using UnityEngine;

public class RtsRequestQueue: RequestQueue
{
    public RtsRequestQueue():base()
    {}
	
	protected override void add_additional_request_data(Hashtable data)
    {
        data ["seed"] = Config.reward_manager.seed;
        socialapi.DORDAVIOSocApi.api.addRequestParams(data);
    }

    protected override void add_additional_turbo_request_data(Hashtable data)
    {
        data ["seed"] = Config.reward_manager.seed;
    }

	protected override void on_load_start()
	{
		// The progress indicator stays visible if every attempt fails, since on_load_end is
		// skipped then.
		Config.gui_manager.www_progress_visibility = true;
	}
	
	protected override void on_load_end()
	{
		Config.gui_manager.www_progress_visibility = false;
	}

	protected override void on_turbo_response(Hashtable response)
	{
		response["turbo"] = true;
		Config.scene.load_json_data(response);
	}
	
	protected override void on_response(string response)
	{
		Config.scene.load_json(response);
	}
	
	protected override void on_connection_lost()
	{
		Config.scene.disconnect(LanguageManager.get_key("connection_error_title"), LanguageManager.get_key("connection_error_text"), LanguageManager.get_key("connection_error_button"), true);
	}
	
	protected override Hashtable get_turbo_hash()
	{
		return Config.scene.to_json_data();
	}
	
	protected override bool connected
	{
		get
		{
			return Config.scene.is_connected;
		}
	}
}
