/*
 * Defines an event that carries an optional untyped param, with type names for API readiness,
 * init, auth, user, friend lists, language and status.
 */
using socialapi;

namespace socialapi
{
public class NetworkEvent : SimpleEvent
{

	public static string API_READY = "api_ready";
	public static string INIT_OK = "init_ok";
	public static string INIT_FAIL = "init_fail";
	public static string AUTH_OK = "auth_ok";
	public static string UPDATE_USER = "update_user";
	public static string FRIENDS_APP_LIST_LOADED = "friends_app_list_loaded";
	public static string FRIENDS_LIST_LOADED = "friends_list_loaded";
	public static string LANG_READY = "lang_ready";
	public static string STATUS_SET = "status_set";
	
	
	public object param;
	
	/// <summary>
	/// param defaults to null, and ToString then prints it as empty text, since string.Format
	/// renders null arguments that way.
	/// </summary>
	public NetworkEvent(string type, object param = null) : base(type)
	{
		this.param = param;
	}

	public override SimpleEvent clone()
	{
		// The copy shares the same param reference rather than duplicating the object.
		return new NetworkEvent(type, param);
	}

	public override string ToString()
	{
		return string.Format("[{0}] {1} - {2}", "NetworkEvent", type, param);
	}
}

}
