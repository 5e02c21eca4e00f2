/*
 * Static entry point to the social-network layer. init reads the network name and keys from the
 * flashvars table, creates the matching SocApiNetwork and calls its on_init. When API_READY
 * reaches GLOBAL_DISPATCHER, a chain of callbacks checks permissions, loads the current user, the
 * app friends and all friends, and finally dispatches FRIENDS_LIST_LOADED and then INIT_OK. The
 * other members read flashvars, forward calls to the network object, or open links and reload the
 * game, either through the host page or on mobile.
 */
using JsonFx.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace socialapi
{
	public class DORDAVIOSocApi
	{
		/// <summary>
		/// Receives API_READY for init, and carries FRIENDS_LIST_LOADED and INIT_OK out of the load
		/// chain.
		/// </summary>
		public static EventDispatcher GLOBAL_DISPATCHER = new EventDispatcher();

		/// <summary>
		/// Stays "vk" when flashvars has no "network" key.
		/// </summary>
		public static string network = "vk";

		private const string _nVKONTAKTE = "vk";

		private const string _nFACEBOOK = "fb";

		private const string _nODNOKLASSNIKI = "ok";

		private const string _nFACEBOOKMOBILE = "fbm";

		private const string _nMOIMIR = "mm";

		private const string _nMOBILE = "mobile";

		private const string VKM = "vkm";

		private const string OKM = "okm";

		private const string MMM = "mmm";

		private const string _nNO = "no";

		public static int APP_GROUP_ID;

		public static string APP_GROUP_URL;

		public static string auth_key;

		private static Hashtable _flashvars;

		private static SocApiNetwork _api_object;

		private static SocApiUser _user;

		private static bool _inited;

		private static Dictionary<string, int> _first_map;

		private static Dictionary<string, int> _second_map;

		public static void init(Hashtable flashvars)
		{
			// A second init skips setup and keeps the existing flashvars and api object, but calls
			// initComplete directly. This reruns the permission, user and friends chain, so
			// INIT_OK is dispatched again.
			if (DORDAVIOSocApi._inited)
			{
				DORDAVIOSocApi.initComplete(null);
				return;
			}
			// The listener is registered before the network object is created, so API_READY is
			// caught even if on_init dispatches it synchronously.
			DORDAVIOSocApi.GLOBAL_DISPATCHER.addEventListener(NetworkEvent.API_READY, new EventDispatcherDelegate(DORDAVIOSocApi.initComplete));
			DORDAVIOSocApi._flashvars = flashvars;
			DORDAVIOSocApi.initNetwork();
			DORDAVIOSocApi.initApi();
			DORDAVIOSocApi._inited = true;
		}

		private static void initNetwork()
		{
			if (DORDAVIOSocApi._flashvars.ContainsKey("network"))
			{
				DORDAVIOSocApi.network = (string)DORDAVIOSocApi._flashvars["network"];
			}
			switch (DORDAVIOSocApi.network)
			{
			case _nVKONTAKTE:
				// Only this branch needs "auth_key" in flashvars. "mobile" takes the key from
				// SettingsManager, "ok" uses an empty key, and other networks leave auth_key as it
				// was.
				DORDAVIOSocApi.auth_key = (string)DORDAVIOSocApi._flashvars["auth_key"];
				DORDAVIOSocApi.APP_GROUP_ID = 0;
				DORDAVIOSocApi.APP_GROUP_URL = "http://group.example/club_one";
				break;
			case _nMOBILE:
				DORDAVIOSocApi.auth_key = SettingsManager.auth_key;
				break;
			case _nODNOKLASSNIKI:
				DORDAVIOSocApi.auth_key = string.Empty;
				DORDAVIOSocApi.APP_GROUP_URL = "http://group.example/club_two";
				break;
			}
		}

		private static void initApi()
		{
			// "mobile" is the only case that builds its network object without flashvars.
			switch (DORDAVIOSocApi.network)
			{
			case _nVKONTAKTE:
				DORDAVIOSocApi._api_object = new VKNetwork(DORDAVIOSocApi._flashvars);
				break;
			case _nODNOKLASSNIKI:
				DORDAVIOSocApi._api_object = new OKNetwork(DORDAVIOSocApi._flashvars);
				break;
			case _nMOBILE:
				DORDAVIOSocApi._api_object = new MobileNetwork();
				break;
			case _nNO:
				DORDAVIOSocApi._api_object = new NoNetwork(DORDAVIOSocApi._flashvars);
				break;
			}
			DORDAVIOSocApi._api_object.on_init();
		}

		private static void initComplete(SimpleEvent e)
		{
			// Delegates compare equal by target and method, so this removes the listener added in
			// init even though it is a new instance.
			DORDAVIOSocApi.GLOBAL_DISPATCHER.removeEventListener(NetworkEvent.API_READY, new EventDispatcherDelegate(DORDAVIOSocApi.initComplete));
			Debug.Log("[API] Api ready");
			DORDAVIOSocApi._api_object.checkPermisions(new SimpleDelegate(DORDAVIOSocApi.onPermissions));
		}

		private static void onPermissions()
		{
			Debug.Log("[API] onPermissions");
			DORDAVIOSocApi._api_object.getAppUserInfo(new SocApiUserListDelegate(DORDAVIOSocApi.onUserInfo));
		}

		private static void onUserInfo(List<SocApiUser> userData)
		{
			Debug.Log("[API] onUserInfo");
			// An empty user list ends the chain here: friends are not loaded and INIT_OK is never
			// dispatched.
			if (userData.Count > 0)
			{
				DORDAVIOSocApi._user = userData[0];
				DORDAVIOSocApi.initFriends();
			}
		}

		private static void initFriends()
		{
			Debug.Log("[API] initFriends");
			DORDAVIOSocApi._api_object.getAppFriends(new SocApiArrayListDelegate(DORDAVIOSocApi.onAppFriendsLoaded));
		}

		private static void onAppFriendsLoaded(ArrayList appFriends)
		{
			Debug.Log("[API] onAppFriendsLoaded");
			List<string> list = new List<string>();
			for (int i = 0; i < appFriends.Count; i++)
			{
				// Each app friend entry is stored as its ToString text.
				list.Add(appFriends[i].ToString());
			}
			FriendsAppList.appFriends = list;
			DORDAVIOSocApi._api_object.getAllFriends(new SocApiUserListDelegate(DORDAVIOSocApi.onAllFriendsLoaded));
		}

		private static void onAllFriendsLoaded(List<SocApiUser> allFriends)
		{
			Debug.Log("[API] all friends: " + allFriends.Count);
			FriendsAllList.allFriends = allFriends;
			// FRIENDS_LIST_LOADED is dispatched before INIT_OK.
			DORDAVIOSocApi.GLOBAL_DISPATCHER.dispatchEvent(new NetworkEvent(NetworkEvent.FRIENDS_LIST_LOADED, null));
			DORDAVIOSocApi.onFriendsLoaded();
		}

		private static void onFriendsLoaded()
		{
			DORDAVIOSocApi.GLOBAL_DISPATCHER.dispatchEvent(new NetworkEvent(NetworkEvent.INIT_OK, null));
		}

		public static SocApiNetwork api
		{
			get
			{
				return DORDAVIOSocApi._api_object;
			}
		}

		public static string network_user_id
		{
			get
			{
				return DORDAVIOSocApi._api_object.getUserNetworkId();
			}
		}

		public static string KT_network_user_id(string userId)
		{
			if (userId == null)
			{
				userId = DORDAVIOSocApi.network_user_id;
			}
			// For "mm" the result is empty whatever the argument is.
			if (DORDAVIOSocApi.network == "mm")
			{
				return string.Empty;
			}
			return userId;
		}

		public static string language()
		{
			return DORDAVIOSocApi._api_object.getLanguage();
		}

		public static SocApiUser socApiUser
		{
			get
			{
				return DORDAVIOSocApi._user;
			}
		}

		public static string getHttp()
		{
			// Falls back to "https" when flashvars has no "http" entry.
			return (!DORDAVIOSocApi._flashvars.ContainsKey("http")) ? "https" : ((string)DORDAVIOSocApi._flashvars["http"]);
		}

		public static bool isFb()
		{
			return DORDAVIOSocApi.network == "fb";
		}

		public static bool isVk()
		{
			return DORDAVIOSocApi.network == "vk";
		}

		public static bool isOk()
		{
			return DORDAVIOSocApi.network == "ok";
		}

		public static bool isLocal()
		{
			return false;
		}

		public static string getVkReferrer()
		{
			// Returns an empty string when flashvars has no "referrer" entry.
			return (!DORDAVIOSocApi._flashvars.ContainsKey("referrer")) ? string.Empty : ((string)DORDAVIOSocApi._flashvars["referrer"]);
		}

		public static string privateKey
		{
			get
			{
				// The Hashtable indexer returns null for a missing key, so this is null when
				// "secret" is absent.
				return (string)DORDAVIOSocApi._flashvars["secret"];
			}
		}

		public static Hashtable flashvars
		{
			get
			{
				return DORDAVIOSocApi._flashvars;
			}
		}

		public static string advId()
		{
			return string.Empty;
		}

		public static string get_support_text()
		{
			string key = LanguageManager.get_key("support_email_template");
			// Each Replace returns a new string, so the template is rebuilt one placeholder at a
			// time.
			key = key.Replace("%social_uid%", Singleton<IntegrationManager>.Instance.get_account("od"));
			key = key.Replace("%gc_uid%", Singleton<IntegrationManager>.Instance.get_native_network_id());
			key = key.Replace("%user_id%", Config.app_user.user_id);
			key = key.Replace("%device_name%", SystemInfo.deviceModel);
			return key.Replace("%version%", "v " + SharedConfig.bundle_version);
		}

		public static void submit_to_support()
		{
			DORDAVIOSocApi._api_object.go_support();
		}

		/// <summary>
		/// Reads the advertising id through Unity's Android Java bridge. It returns an empty string
		/// when ad tracking is limited, or when any step throws, in which case the exception is
		/// logged.
		/// </summary>
		public static string get_advertising_id()
		{
			try
			{
				AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
				AndroidJavaClass advertisingIdClient = new AndroidJavaClass("com.google.android.gms.ads.identifier.AdvertisingIdClient");
				AndroidJavaObject adInfo = advertisingIdClient.CallStatic<AndroidJavaObject>("getAdvertisingIdInfo", new object[]
				{
					activity
				});
				if (!adInfo.Call<bool>("isLimitAdTrackingEnabled", new object[0]))
				{
					return adInfo.Call<string>("getId", new object[0]).ToString();
				}
			}
			catch (Exception ex)
			{
				Debug.Log(ex.ToString());
			}
			return string.Empty;
		}

		private static void _share_log(string logpath)
		{
			Debug.Log("Sharing log with name: " + logpath);
		}

		public static void fbAction(string actionName, string name, WallPostImageType image, string desc = "")
		{
		}

		public static void go_url(string url)
		{
			// Mobile builds open the link directly. Other builds ask the host page, through
			// Application.ExternalCall, to run its go_group JavaScript function with the link.
			if (Config.is_mobile)
			{
				Application.OpenURL(url);
			}
			else
			{
				Application.ExternalCall("go_group", new object[]
				{
					url
				});
			}
		}

		public static void go_group()
		{
			Application.ExternalCall("go_group", new object[]
			{
				SharedConfig.group_url
			});
		}

		public static void go_faq()
		{
			DORDAVIOSocApi._api_object.go_faq(SharedConfig.faq_url);
		}

		public static void reload_game()
		{
			if (Config.is_mobile)
			{
				MonoSingleton<BaseScene>.Instance.restart_game();
			}
			else
			{
				// Outside mobile, this reloads the host web page from JavaScript.
				Application.ExternalEval("document.location.reload(true)");
			}
		}

		public DORDAVIOSocApi()
		{
		}
	}
}
