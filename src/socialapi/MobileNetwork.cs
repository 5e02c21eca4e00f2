/*
 * Implements SocApiNetwork for mobile builds. Friend data is placeholder: fixed id lists and
 * generated profiles are handed to the callbacks synchronously, and most dialog, wall and request
 * methods do nothing. Purchases take two steps. showPaymentOrOrderBox asks the server to create a
 * transaction, and once that command completes, the store purchase starts through IAPController,
 * whose result arrives in onPurchaseResponse. The order parts and callback are instance fields
 * shared between those steps, so a second purchase started before the first finishes replaces
 * them.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using JsonFx.Json;

using UnityEngine;


namespace socialapi
{
	public class MobileNetwork: SocApiNetwork
	{
		private int _referrer;
		private List<SocApiUser> friendList = new List<SocApiUser>();
		private Hashtable currentOrder = new Hashtable();
	
		private MobileFacebookApi facebookApi;
		private MobileGPGSApi _google_play_games_api;
		private MobileGameCenterAPI _game_center_api;
		private Ok.MobileAPI ok_api;
	
		private SimpleDelegate _callback;
	
		/// <summary>
		/// Initializes the Google Play Games, Facebook and Ok clients and the IAP controller.
		/// _game_center_api is not assigned in this class, so game_center_api returns null.
		/// </summary>
		public MobileNetwork()
		{
			RtsDebug.Log("[SOCIAL API] Init MobileNetwork");

			_google_play_games_api = new MobileGPGSApi();
			_google_play_games_api.init();
			
			facebookApi = new MobileFacebookApi();
			facebookApi.init();
			
			ok_api = new Ok.MobileAPI();
			ok_api.init();
			
			IAPController.Instance.Init();
		}
		
		public void on_init()
		{
			// Signals readiness at once by dispatching API_READY on the global dispatcher.
			initComplete(null);
		}
		
		private void initComplete (SimpleEvent e)
		{
			DORDAVIOSocApi.GLOBAL_DISPATCHER.dispatchEvent(new NetworkEvent(NetworkEvent.API_READY, null));
		}

		public IMobileApi google_play_games_api {
			get { return _google_play_games_api; }
		}
		
		public IMobileApi game_center_api {
			get { return _game_center_api; }
		}
		
		public IMobileApi facebook_api {
			get { return facebookApi; }
		}
		
		public IMobileApi odnoklassniki_api {
			get { return ok_api; }
		}
		
		private string getDeviceId ()
		{
			return SystemInfo.deviceUniqueIdentifier;
		}

		/// <summary>
		/// Gets the user network id.
		/// </summary>
		/// <returns>
		/// The user network id.
		/// </returns>
		public string getUserNetworkId()
		{
			// Reads the id stored by saveAuthData. While it is empty, addRequestParams sends no
			// credentials.
			return SettingsManager.user_id;
		}
	
		public void saveAuthData(string user_id, string key)
		{
			SettingsManager.user_id = user_id;
			SettingsManager.auth_key = key;
		}
	
		/// <summary>
		/// Get application user info.
		/// </summary>
		/// <param name='callback'>
		/// Callback.
		/// </param>
		public void getAppUserInfo(SocApiUserListDelegate callback)
		{
			getProfiles( new string[]{ this.getUserNetworkId() }, callback);
		}

		/// <summary>
		/// Get friends, who play game
		/// </summary>
		/// <param name='callback'>
		/// Callback.
		/// </param>
		public void getAppFriends (SocApiArrayListDelegate callback)
		{
			// Returns twelve fixed ids. getAllFriends returns the same ids plus 6 and 7, so those
			// two become the not-playing friends.
			callback.Invoke(new ArrayList (){ "1", "2", "3", "4", "5", "1000001", "1000002", "1000003", "1000004", "1000005", "1000006", "1000007" });
		}
		
	    /// <summary>
	    /// Get all friends.
	    /// </summary>
	    /// <param name='callback'>
	    /// Callback.
	    /// </param>
	    public void getAllFriends(SocApiUserListDelegate callback)
	    {
	        getProfiles(new string[]{ "1", "2", "3", "4", "5", "6", "7", "1000001", "1000002","1000003", "1000004", "1000005",
			"1000006", "1000007"}, callback);
	    }
		
		/// <summary>
		/// Get profiles.
		/// </summary>
		/// <param name='uids'>
		/// Identifiers.
		/// </param>
		/// <param name='callback'>
		/// Callback.
		/// </param>
		public void getProfiles(string[] uids, SocApiUserListDelegate callback)
		{
			// Builds one placeholder profile per id, with a localized first name, the id as last
			// name and a stock photo. The callback runs before this method returns.
			List<SocApiUser> users = new List<SocApiUser>();
			foreach(string uid in uids){
				SocApiUser user = new SocApiUser();
			
				user.first_name = LanguageManager.get_key ("default_mob_first_name");
				user.network_id = uid;
				user.last_name = uid;
				user.photo ="http://vk.com/images/camera_a.gif";
				user.sex = string.Empty;
				user.bdate = string.Empty;
			
				users.Add(user);
			}
		
			callback.Invoke(users);
		}
	
		/// <summary>
		/// show invite window
		/// </summary>
		public void showInviteWindow()
		{
		}
	
		/// <summary>
		/// Sends the notice on wall.
		/// </summary>
		/// <param name='user_id'>
		/// User_id.
		/// </param>
		/// <param name='message'>
		/// Message.
		/// </param>
		/// <param name='image'>
		/// Image.
		/// </param>
		/// <param name='onOK'>
		/// On ok.
		/// </param>
		public void sendNoticeOnWall(string user_id, string message, WallPostImageType image, int photo_id, SocApiDataDelegate onOK)
		{
		}
		
		public void userInGroup(BooleanDelegate callback, string user_id, string group_id)
		{
			callback.Invoke(true);
		}	
		
		/// <summary>
		/// Gets the user settings.
		/// </summary>
		/// <param name='callback'>
		/// Callback.
		/// </param>
		public void getUserSettings(SimpleDelegate callback)
		{
			callback.Invoke();
		}
	
		/// <summary>
		/// Sets the status.
		/// </summary>
		/// <param name='status'>
		/// Status.
		/// </param>
		public void setStatus(string status)
		{
		}
		
		/// <summary>
		/// Checks the permisions.
		/// </summary>
		/// <param name='callback'>
		/// Callback.
		/// </param>
		public void checkPermisions(SimpleDelegate callback)
		{
			callback.Invoke();
		}
		
		public void showPaymentOrOrderBox (string needReals, int golds, string orderItem, string orderType, string payment_text,  SimpleDelegate callback)
		{
			// orderItem must contain a ':', and the part after the first one is the store item id;
			// for example, gold:pack_1 gives pack_1. The parts are kept in _splitted for
			// on_sync_completed.
			_splitted = orderItem.Split(':');
			_callback = callback;
			
			// network always ends as android because its first value is overwritten. environment
			// is test only when Config.is_dev is set.
			string network = "local";
			network = "android";
			string environment = Config.is_dev?"test":string.Empty;
			
			Config.request_queue.add_urgent_command("create_transaction", new Hashtable() {
			    { "network", network },
			    { "item", _splitted[1] },
				{ "environment", environment }
			}, on_sync_completed);
			
			// The loading overlay stays on and restarts stay disabled until onPurchaseResponse
			// turns them off.
			Config.gui_manager.toggle_loading(true);
			Config.scene.disable_restart = true;
		}
		
		/// <summary>
		/// Raises the sync completed event.
		/// </summary>
		private void on_sync_completed ()
		{
			// Runs after the create_transaction command finishes, and does nothing more without a
			// connection. The purchase starts only when orderItem split into exactly two parts, so
			// a:b:c creates a transaction but starts no purchase.
			if (!Config.is_connected)
				return;
			if (_splitted.Length == 2) {
				currentOrder["success_callback"] = _callback;
				
				// Subscribed once per purchase. onPurchaseResponse removes it again, so the
				// handler is attached at most once at a time.
				IAPController.Instance.onPurchaseCompleted += onPurchaseResponse;
				IAPController.Instance.PurchaseConsumableProduct(_splitted[1]);
			}
		}
		
		public void onPurchaseResponse(bool isSuccessful)
		{
			// The stored callback runs only on success and is dropped on failure. Either way, the
			// order is cleared, the handler unsubscribed, and the loading state and restart lock
			// undone.
			if(isSuccessful)
			{
				if(currentOrder.ContainsKey("success_callback"))
					(currentOrder["success_callback"] as SimpleDelegate).Invoke();
			}
		
			currentOrder.Clear();
		
			IAPController.Instance.onPurchaseCompleted -= onPurchaseResponse;
			
			Config.gui_manager.toggle_loading(false);
			Config.scene.disable_restart = false;
		}
		
		public void showPaymentBox(int needReals, int golds)
		{
		}

		/// <summary>
		/// Shows the order box.
		/// </summary>
		/// <param name='callback'>
		/// Callback.
		/// </param>
		public void showOrderBox(string itemName, string itemType = "item", SimpleDelegate callback = null)
		{
		}
		
		private void onOrderSuccess (string order_id) 
		{}
	
		private void onOrderFail (object param = null) 
		{}
	
		private void onOrderCancel (object param = null) 
		{}
		
		private void onError (object data, SimpleDelegate callback = null)
		{}
		
		/// <summary>
		/// _referrer is never assigned in this class, so this is always 0.
		/// </summary>
		public int referrer 
		{ 
			get { return _referrer;	}
		}
		
		public string ad
		{
			get { return string.Empty; }
		}
		
		public string unique_post_tag
		{
			get { return string.Empty; }
		}
		
		public string unique_invite_tag
		{
			get { return string.Empty;  }
		}
		
		public string unique_notify_tag
		{
			get { return string.Empty;  }
		}
		
		public string ref_type
		{
			get { return string.Empty;  }
		}
		
		public string auth_key 
		{ 
			get { return SettingsManager.auth_key; } 
		}
		
		public string getLanguage()
		{
			return "ru"; 
		}
	
		private string[] _splitted;
	
		/// <summary>
		/// Shows the earn payment box.
		/// </summary>
		public void showEarnPaymentBox()
		{
		}	
		
		/// <summary>
		/// api sendRequest 
		/// </summary>
		/// <param name='uid'>
		/// Uid.
		/// </param>
		/// <param name='message'>
		/// Message.
		/// </param>
		public void sendRequest(string message, string uid = "", SocApiUserListDelegate selected_friends = null)
		{}
		
		/// <summary>
		/// api sendRequestAll 
		/// </summary>
		/// <param name='uids'>
		/// Uids.
		/// </param>
		/// <param name='message'>
		/// Message.
		/// </param>
		public void sendRequestAll(string message, string[] uids)
		{}
		
		public void addRequestParams(Hashtable data)
		{
			// Credentials are added only after saveAuthData has stored a user id. device_id is
			// added unconditionally, so every request carries a device id even before login.
			if (!string.IsNullOrEmpty(this.getUserNetworkId()))
			{
				data["user_id"] = this.getUserNetworkId();
				data["auth_key"] = this.auth_key;
			}
			
			if(!string.IsNullOrEmpty(Config.force_viewer_id))
			{
				Debug.LogWarning("Warning ! Force user id is " + Config.force_viewer_id);
				data["force_user_id"] = Config.force_viewer_id;
			}
			
			data["device_id"] = getDeviceId();
		}
		
		public void go_faq(string url)
	    {
	        Application.OpenURL(url);
	    }
	    
		public void go_support()
	    {
	        string email = SharedConfig.support_email;
			// Subject and body are escaped separately so that characters such as & or ? in the
			// text cannot split the mailto query.
			string subject = MyEscapeURL(LanguageManager.get_key("support_email_title"));
			string body = MyEscapeURL(DORDAVIOSocApi.get_support_text());
			Application.OpenURL("mailto:" + email+ "?subject=" + subject + "&body=" + body);
	    }
		
		private string MyEscapeURL (string url)
		{
		    return WWW.EscapeURL(url).Replace("+","%20");
		}		
	}
}
