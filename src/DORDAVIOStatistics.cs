/*
 * Sends game analytics to a stats server as form posts. init must be called first, since send only
 * logs until then. trackLaunch fixes the user id used in every later event and starts a session
 * ping that Update sends every 60 seconds. Each track method builds a Hashtable, and send adds the
 * event name and posts it in a coroutine without reading the reply.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using socialapi;

public class DORDAVIOStatistics : MonoSingleton<DORDAVIOStatistics>
{
    public const string LAUNCH = "launch";
    public const string SESSION = "session";
    public const string PAYMENT = "payment";
    public const string AD_COMPANIES = "ad-companies";
	public const string REQUEST = "request";
    public const string POST = "post";
    public const string CPU = "cpu";
    public const string MISSION = "mission";
    public const string CUSTOM = "custom";
    public const string COUNTER = "counter";

    private static string APP_KEY = "YOUR_STAT_APP_KEY";
    private static string STAT_SERVER = "https://tracker.example/track.php";
    private static string _user;

    private float _next_update_interval;

    private bool _inited;

    /// <summary>
    /// The interval starts at float.MaxValue, so Update sends no session pings before
    /// startSessionTracking.
    /// </summary>
    public DORDAVIOStatistics()
    {
        _next_update_interval = float.MaxValue;
    }

    public void init(string server, string app_key)
    {
        APP_KEY = app_key;
        STAT_SERVER = server;
        _inited = true;
    }
	
    /// <summary>
    /// _user is static and set only here, so events sent before a launch carry whatever id was set
    /// before. "ref" and "type" are added only for a non-empty referral.
    /// </summary>
    public void trackLaunch(string user, int gender = -1, int age = -1, int friends = -1, string who_invite = null, string c_code = null, string ab_group = null, string referal = null, string type = null)
    {
        _user = network_user_id(user);
        Hashtable args = new Hashtable() 
             {{"user_", _user},
              {"gender", gender}, 
              {"age", age}, 
              {"friends", friends}, 
              {"who_invite_", who_invite},
              {"c_code", c_code},
              {"ab_group", ab_group}};
        if (!string.IsNullOrEmpty(referal))
        {
            args["ref"] = referal;
            args["type"] = type;
        }
        send(LAUNCH, args);
        startSessionTracking();
    }

    public void startSessionTracking()
    {
        _next_update_interval = Time.time + 60;
    }

    /// <summary>
    /// The next ping is scheduled 60 seconds after the one just sent.
    /// </summary>
    public void Update()
    {
        if (_next_update_interval < Time.time)
        {
            trackSession();
            _next_update_interval = Time.time + 60; 
        }
    }

    private void trackSession()
    {
        send(SESSION,new Hashtable());
    }

    public void trackCustom(string type, string add = "", int add2 = 0)
    {
        send(CUSTOM,new Hashtable() 
             {{"type", type},
              {"add", add}, 
              {"add2", add2}});
    }

	public void trackCounter(string type)
	{
		send(CUSTOM,new Hashtable() 
		     {{"type", type}});
	}

    public void trackPayment(int price, int amount, int level, bool real, string itemId = "-1", string ab_group = null )
    {
        send(PAYMENT,new Hashtable()
             {{"price", price},
              {"amount", amount},
              {"level", level},
              {"real", real},
              {"item_", itemId},
              {"ab_group", ab_group}});
    }

    public void trackAdCompanies(string referal, string type)
    {
        if (string.IsNullOrEmpty(referal))
            return;
        send(AD_COMPANIES,new Hashtable()
             {{"ref", referal},
              {"type", type}});
    }
	
	public void trackRequest(string user_from, string user_to)
    {
		send(REQUEST,new Hashtable()
             {{"user_from_", user_from},
              {"user_to_", user_to}});
	}
	
	public void trackPost(string type = null)
	{
		if (type != null && type.Length > 100) 
			type = type.Substring(0,100);
		send(POST,new Hashtable()
		     {{"type",type}});
	}

    public void trackCpu( int gender = -1, int age = -1, int friends = -1, string c_code = null, int level = -1)
    {
        send(CPU, new Hashtable() 
            {{"gender", gender},
             {"age", age}, 
             {"friends", friends}, 
             {"c_code", c_code},
             {"level", level}});
    }

    public void trackMission(string event_type, string mission)
    {
        send(MISSION,new Hashtable()
             {{"event_type", event_type},
              {MISSION, mission}});
    }

    /// <summary>
    /// The "event" key overwrites any entry of that name in args.
    /// </summary>
    private void send(string eventType, Hashtable args)
    {
        if (!_inited)
        {
            Debug.Log("DORDAVIO stat disabled");
            return;
        }
        args["event"] = eventType;
        StartCoroutine(send_coroutine(makeVars(args)));
    }
	
    IEnumerator send_coroutine(WWWForm vars)
    {
        WWW request = new WWW(STAT_SERVER,vars);
        yield return request;
    }
	
    /// <summary>
    /// Every form starts with app_key and user_, and each arg is added with both key and value
    /// turned into strings.
    /// </summary>
    private WWWForm makeVars(Hashtable args)
    {
        WWWForm vars = new WWWForm();
        vars.AddField("app_key", APP_KEY);
        vars.AddField("user_", _user);
        string strVars = "?";
        foreach (DictionaryEntry arg in args)
        {
            vars.AddField(arg.Key.ToString(), Convert.ToString(arg.Value));
            strVars += arg.Key.ToString() + '=' + Convert.ToString(arg.Value) + '&';
        }
        return vars;
    }

    /// <summary>
    /// On mobile the id becomes the decimal value of its CRC32 bytes read as hex. Bytes 00 00 01 00
    /// give "00000100", which is 256. On other platforms the id is sent unchanged.
    /// </summary>
    private static string network_user_id(string userId)
    {
        if (Config.is_mobile)
        {
            DamienG.Security.Cryptography.Crc32 crc32 = new DamienG.Security.Cryptography.Crc32();
            String hash = String.Empty;

            foreach (byte b in crc32.ComputeHash(StringHelper.GetBytes(userId)))
            {
                hash += b.ToString("x2").ToLower();
            }
            return Convert.ToUInt32(hash, 16).ToString();
        }
        else return userId.ToString();
    }
}
