/*
 * Implements SocApiNetwork for builds with no social platform. The player identity comes from
 * Config.viewer_id, the friend lists are fixed ids, and profiles are generated placeholders. Every
 * callback runs synchronously before its method returns. Payments, invites, wall posts and status
 * changes have empty bodies.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using JsonFx.Json;

using UnityEngine;

namespace socialapi
{
	public class NoNetwork: SocApiNetwork
	{
		private Hashtable _flashvars;
		private int _referrer;
		
        /// <summary>
        /// The flashVars argument is not read. _flashvars is rebuilt from Config.viewer_id with
        /// zeros for the other keys, and only viewer_id is read from it later.
        /// </summary>
        public NoNetwork (Hashtable flashVars)
		{
			_flashvars = new Hashtable() {
				{ "viewer_id", Config.viewer_id },
				{ "api_id", 0 },
				{ "auth_key", 0 },
				{ "secret", 0 },
				{ "sid", 0 }
			};
			RtsDebug.Log("[SOCIAL API] Init NoNetwork (" + 
				_flashvars["api_id"] + " " + 
				_flashvars["auth_key"] + " " + 
				_flashvars["viewer_id"] + " " + 
				_flashvars["secret"] + " " + 
				_flashvars["sid"] + ")");
		}
		
		public void on_init()
		{
			// Reports readiness immediately by dispatching API_READY.
			initComplete(null);
		}
		
		private void initComplete (SimpleEvent e)
		{
			DORDAVIOSocApi.GLOBAL_DISPATCHER.dispatchEvent(new NetworkEvent(NetworkEvent.API_READY, null));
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
		
		public string getUserNetworkId()
		{
			// A null Config.viewer_id at construction makes this ToString call throw.
			return _flashvars["viewer_id"].ToString(); 
		}
		
		public void saveAuthData(string user_id, string key)
		{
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
			// Returns thirteen fixed ids. getAllFriends adds 6, 7 and 1000009, which become the
			// not-playing friends once both lists are loaded.
			callback.Invoke(new ArrayList (){ "1", "2", "3", "4", "5", "1000001", "1000002", "1000003", "1000004", "1000005", "1000006", "1000007", "1000008" });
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
			"1000006", "1000007", "1000009", "1000008"}, callback);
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
			// Every profile gets the first name Player, its id as last name, and the stub photo
			// that SocApiUser.is_photo_valid rejects. sex and bdate stay empty, so birthYear gives
			// 9999.
			List<SocApiUser> users = new List<SocApiUser>();
			foreach(string uid in uids){
				SocApiUser user = new SocApiUser();

				user.first_name = "Player";
				user.network_id = uid;
				user.last_name = uid;
				user.photo ="http://i508.mycdn.me/res/stub_50x50.gif";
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
			// Group membership, settings and permission checks succeed immediately, with no
			// lookup.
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
		/// Checks the permisions.
		/// </summary>
		/// <param name='callback'>
		/// Callback.
		/// </param>
		public void checkPermisions(SimpleDelegate callback)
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
		/// Shows the order box.
		/// </summary>
		/// <param name='golds'>
		/// Golds.
		/// </param>
		/// <param name='callback'>
		/// Callback.
		/// </param>
		public void showPaymentOrOrderBox(string needReals, int golds, string orderItem, string orderType, string payment_text, SimpleDelegate callback)
		{
			// Forwards to showOrderBox, whose body is empty, so no purchase takes place and
			// callback is never invoked.
			showOrderBox(orderItem, orderType, callback);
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
		
		public int referrer 
		{ 
			// _referrer is never assigned here, so referrer is always 0.
			get { return _referrer;	}
		}
		
		public string auth_key 
		{ 
			// Always empty, so addRequestParams sends an empty auth_key.
			get { return string.Empty; } 
		}
		
		public string getLanguage()
		{
			// The language is fixed to ru.
			return "ru"; 
		}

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
			// Unlike MobileNetwork, this always sets user_id, reading Config.viewer_id at call
			// time rather than from _flashvars, and it adds no device_id.
			data["user_id"] = Config.viewer_id;
			data["auth_key"] = this.auth_key;
		}
		
		public void go_faq(string url)
	    {
	        Application.OpenURL(url);
	    }
	    
		public void go_support()
	    {
	        string email = SharedConfig.support_email;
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
