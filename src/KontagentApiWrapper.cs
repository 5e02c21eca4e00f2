/*
 * Forwards game analytics to a KontagentApi singleton, adding the current user id, level, screen,
 * build and device details to each payload. init stores the key and starts the underlying api with
 * a random session id. Until then, most track methods and Update return at once because the stored
 * key is still empty. Update averages the frame rate over half-second windows and reports it
 * through trackPrf once a minute. setUserId stores a network-derived id that later calls attach,
 * and reset_user_id clears it.
 */
using System;
using System.Collections;
using System.Text;


public class KontagentApiWrapper : MonoSingleton<KontagentApiWrapper>
{
	/// <summary>
	/// Static and shared by all callers; sent as "l" in performance reports and as "level" in
	/// trackEvent payloads.
	/// </summary>
	public static int level;
	/// <summary>
	/// Sent as "st1" with each performance report; stays -1 until a caller sets it.
	/// </summary>
	public static int screen = -1;
	public static socialapi.SocApiUser socApiUser;

	private string _api_key = string.Empty;
	/// <summary>
	/// Static, so every instance reads the same id; it stays empty until setUserId runs, and empty
	/// ids are still sent.
	/// </summary>
	private static string _userId = string.Empty;

	/// <summary>
	/// Game time at which the next fps report is due.
	/// </summary>
	private float _timer;

    private KontagentApi _kontagentApi;

	private float updateInterval = 0.5f;

	private float accum  = 0f; 
	private int frames = 0; 
	/// <summary>
	/// Starts at 0, so the first window closes on the first Update after init.
	/// </summary>
	private float timeleft; 
	private float fps ;

	public KontagentApiWrapper()
	{
	}

	public void init(string key)
	{
        RtsDebug.Log("KT init");
		_api_key = key;
        _kontagentApi = MonoSingleton<KontagentApi>.Instance;
		
		// The integer Range overload excludes its upper bound, so "sid" falls in
		// 0..Int32.MaxValue-1.
		_kontagentApi.init(key, new Hashtable { { "sid", UnityEngine.Random.Range(0, Int32.MaxValue) } });

        // The first fps report goes out a minute after init.
        _timer = UnityEngine.Time.time + 60f;
    }

	public void Update()
	{
		if(_api_key == string.Empty)
			return;
		timeleft -= UnityEngine.Time.deltaTime;
		// Adds this frame's rate scaled by timeScale, e.g. deltaTime 0.02 at timeScale 1 adds 50.
		accum += UnityEngine.Time.timeScale/UnityEngine.Time.deltaTime;
		++frames;
		
		if( timeleft <= 0.0 ) { 
			// Average over the window, e.g. 25 frames of 50 each give 1250/25 = 50.
			fps = accum/frames;
			timeleft = updateInterval; accum = 0f; frames = 0; 
		} 
			
		if( _timer <= UnityEngine.Time.time)
		{
			// Sends the most recent completed window's average, not an average over the whole
			// minute.
			trackPrf("fps", fps);

			_timer = UnityEngine.Time.time + 60f;
		}
	}

	public void trackPrf(string name, float val)
	{	
		_kontagentApi.trackPrf(new Hashtable {{ "n", name }, { "v", val }, { "b", SharedConfig.version }, { "r", UnityEngine.Application.unityVersion}, { "sw", UnityEngine.Screen.width }, { "sh", UnityEngine.Screen.height }, { "s", _userId }, {"l", level }, { "st1", screen  }});
	}
	
	public void setUserId(string userId, string network)
	{
		// Later track calls send this derived id rather than the raw id.
		_userId = KT_network_user_id(userId, network);
	}
	
	public void reset_user_id()
	{
		_userId = string.Empty;
	}
	
	public void trackApplicationStart()
	{
		if(_api_key == string.Empty)
			return;

        _kontagentApi.trackPageRequest(_userId, new Hashtable(), new KtDelegate(successCallback), new KtDelegate(validationErrorCallback));
	}

    public void trackApplicationAdded(string us = "", string u = "")
    {
        if(_api_key == string.Empty)
			return;

        Hashtable tmp = new Hashtable();
        if(!string.IsNullOrEmpty(us))
            tmp["shortUniqueTrackingTag"] = us;
        if(!string.IsNullOrEmpty(u))
            tmp["uniqueTrackingTag"] = u;
        _kontagentApi.trackApplicationAdded(_userId, tmp, new KtDelegate(successCallback), new KtDelegate(validationErrorCallback));
    }

    public void trackUserInformation(string birthYear, string gender, int friendCount)
    {
		if(_api_key == string.Empty)
			return;

		// Maps "2" to "m" and "1" to "f"; any other value, including null, becomes "u".
		gender = (gender == "2") ? "m" : (gender == "1") ? "f" : "u";
		
        _kontagentApi.trackUserInformation(_userId, new Hashtable
            {
                { "birthYear", birthYear },
                { "gender", gender },
                { "friendCount", friendCount },
                { "country", string.Empty}
            },
            new KtDelegate(successCallback), new KtDelegate(validationErrorCallback));
    }

    public void trackPayment(int value, string subtype1, string subtype2 = "", string subtype3 = "")
    {
		if(_api_key == string.Empty)
			return;

		// The type is always "direct", and empty subtypes are still sent.
		_kontagentApi.trackRevenue(_userId, value, new Hashtable
            {
				{"type", "direct"},
                { "subtype1", subtype1 },
                { "subtype2", subtype2 },
                { "subtype3", subtype3}
            },
            new KtDelegate(successCallback), new KtDelegate(validationErrorCallback));
    }

	public string trackAD(string trackingTag)
	{
		if(_api_key == string.Empty)
			return string.Empty;

        RtsDebug.Log("trackAD");

        float randomNumber = UnityEngine.Random.Range(0.0f, 1.0f);
        // Short click id from a hash of a random number; it is returned so the caller can reuse
        // it.
        string clickId = MD5Wrapper.Md5Sum(randomNumber.ToString()).Substring(0,8);

		// For example, "kad_a_b_c" gives subtypes a, b and c; any parts after the third are
		// dropped, and a tag with no underscores becomes subtype1 whole.
		trackingTag = trackingTag.Replace("kad_", string.Empty);
        string[] tags = trackingTag.Split('_');
        Hashtable dic = new Hashtable
            {
                { "userId", _userId },
                { "shortUniqueTrackingTag", clickId },
                { "subtype1", tags[0] }
            };
        if (tags.Length > 1)
            dic["subtype2"] = tags[1];
        if (tags.Length > 2)
            dic["subtype3"] = tags[2];

        _kontagentApi.trackThirdPartyCommClick("ad", dic, new KtDelegate(successCallback), new KtDelegate(validationErrorCallback));

        return clickId;
	}
	

    /// <summary>
    /// The hash is deterministic, so the same id always gives the same 16-character tag; posts and
    /// invites derive their tag from the current user id.
    /// </summary>
    public string getUniqueTag(string id)
    {
        return MD5Wrapper.Md5Sum(id).Substring(0, 16);
    }

	public void trackPost()
	{
		if(_api_key == string.Empty)
			return;
		_kontagentApi.trackStreamPost(_userId, getUniqueTag(_userId), "stream", null, new KtDelegate(successCallback), new KtDelegate(validationErrorCallback));
	}
	
	public void trackPostResponse(string trackingTag)
	{
		if(_api_key == string.Empty)
			return;

        _kontagentApi.trackStreamPostResponse(trackingTag, "stream", new Hashtable
            {
                { "recipientUserId", _userId }
            }, new KtDelegate(successCallback), new KtDelegate(validationErrorCallback));
	}	

	public void trackInviteSent(string[] userIds)
	{
		if(_api_key == string.Empty)
			return;

        // Recipient ids are sent as one comma-separated string.
        _kontagentApi.trackInviteSent(_userId, String.Join(",", userIds), getUniqueTag(_userId), null, new KtDelegate(successCallback), new KtDelegate(validationErrorCallback));
	}
	
    public void trackInviteResponse(string trackingTag)
	{
		if(_api_key == string.Empty)
			return;

		
        _kontagentApi.trackInviteResponse(trackingTag, new Hashtable
            {
                { "recipientUserId", _userId }
            }, new KtDelegate(successCallback), new KtDelegate(validationErrorCallback));
	}

	public void trackNotificationSent(string userIds, string trackingTag)
	{
		if(_api_key == string.Empty)
			return;
	}

	public void trackNotificationResponse(string notifUid)
	{
		if(_api_key == string.Empty)
			return;

        // The notification id is the hashed tag of notifUid, not notifUid itself.
        string notifId = getUniqueTag(notifUid);
        _kontagentApi.trackNotificationEmailResponse(notifId, new Hashtable
            {
                { "recipientUserId", _userId }
            }, new KtDelegate(successCallback), new KtDelegate(validationErrorCallback));
	}

    public void trackEvent(string ev, string s1=null, string s2=null, string s3=null, int value=1)
    {
        if(_api_key == string.Empty)
            return;

        // Value defaults to 1 and the static level is always added; null subtypes are omitted, but
        // empty strings are kept.
        Hashtable tmp = new Hashtable();
        tmp["value"] = value;
        tmp["level"] = level;
        if (s1 != null)
        tmp["subtype1"] = s1;
        if (s2 != null)
        tmp["subtype2"] = s2;
        if (s3 != null)
        tmp["subtype3"] = s3;

        // No callbacks are passed, so results of events are not observed here.
        _kontagentApi.trackEvent(_userId, ev, tmp, null, null);
    }

    public  KontagentApi api { get {return _kontagentApi;} }  

    private void successCallback(System.Object data = null)
    {
    }

    private void validationErrorCallback(System.Object data = null)
    {
    }

    /// <summary>
    /// Builds a start payload from config, locale, settings and device info and passes the caller's
    /// callback straight through.
    /// </summary>
    public void trackAppStart(bool install, KtDelegate successCallBack = null)
    {
		Hashtable tmp = new Hashtable();

		// Sent as the lowercase string "true" or "false".
		tmp["install"] = install.ToString().ToLower();

		if(!string.IsNullOrEmpty(Config.viewer_id))
		    tmp["user_id"] = Config.viewer_id;

        // Only a local-area connection counts as "wf"; every other reachability state is labelled
        // "3g".
        if(UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.ReachableViaLocalAreaNetwork)
		    tmp["net"] = "wf";
        else
            tmp["net"] = "3g";
        tmp["dloc"] = LanguageManager.current_locale;
        tmp["gloc"] = LanguageManager.current_lang;
		tmp["platform"] = "android";
        tmp["advertising_id"] = socialapi.DORDAVIOSocApi.get_advertising_id();
        tmp["build"] = SharedConfig.bundle_version;
        tmp["app"] = "star_battle";
        tmp["install_at"] = install_time;		
        tmp["device_model"] = UnityEngine.SystemInfo.deviceModel;
		tmp["device_id"] = UnityEngine.SystemInfo.deviceUniqueIdentifier;
        // The user id and key are attached only once a user id is known.
        if (!string.IsNullOrEmpty(_userId))
        {
            tmp["s"] = _userId;
            tmp["kt_key"] = _api_key;
        }
        tmp["client_uid"] = Config.session_id;
		tmp["push_token"] = SettingsManager.read_string("token", string.Empty);

		_kontagentApi.trackAppStart(tmp, successCallBack);
    }

	/// <summary>
	/// On first read, stores the current Unix time in seconds; later reads return the stored value,
	/// with 0 meaning it has not been stored yet.
	/// </summary>
	private int install_time {get { 
		int _time = SettingsManager.read_int("install_at", 0);
        if (_time == 0)
        {
            TimeSpan span = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
            _time = (int)span.TotalSeconds;
            SettingsManager.write_int("install_at", _time);
        }
		return _time;
		} }

    public void trackError(string typeError, string nameError, byte[] crashLog = null, string st = null)
    {
        Hashtable tmp = new Hashtable();
        tmp["s"] = _userId;
        tmp["st1"] = "android";
        tmp["st2"] = typeError;
        tmp["st3"] = UnityEngine.SystemInfo.deviceModel;
        // Level comes from Config.app_user rather than the static level field.
        tmp["l"] = Config.app_user.level;
        tmp["n"] = nameError;
        tmp["b"] = SharedConfig.bundle_version;
        if (!string.IsNullOrEmpty(st))
            tmp["st"] = st;

        _kontagentApi.trackError(tmp, null);
    }

    /// <summary>
    /// Returns a new table without entries whose value is null or whose string form is empty; the
    /// input table is left unchanged.
    /// </summary>
    private object deleteEmptyParams(Hashtable original)
    {
        Hashtable origin = new Hashtable();
        foreach (DictionaryEntry entry in original)
        {
            if(entry.Value != null && entry.Value.ToString() != string.Empty)
                origin[entry.Key] = entry.Value;
        }
        return origin;
	}



	// Utils

    public static void KontagentLog(System.Object log)
    {
        RtsDebug.Log("KT LOG " + log.ToString());
    }

    private static string KT_network_user_id(string userId, string network)
	{
		// On mobile, the id is replaced by its CRC32 hash rendered as a decimal string, e.g. hash
		// bytes 00 00 00 2a give hex "0000002a" and then "42".
		if(Config.is_mobile)
		{
			var crc32 = new DamienG.Security.Cryptography.Crc32();
			String hash = String.Empty;
			// The bytes are hex-encoded in the order ComputeHash returns them, so that order sets
			// the resulting number.
			foreach (byte b in crc32.ComputeHash(StringHelper.GetBytes(userId))) 
				hash += b.ToString("x2").ToLower();
			return Convert.ToUInt32(hash, 16).ToString();
		}
		// On non-mobile platforms, the id is returned unchanged.
		return userId.ToString();
	}

}
