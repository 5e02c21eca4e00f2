using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/*
 * Odnoklassniki Social Api implementation
 */

using socialapi.Ok;



namespace socialapi
{
	public class OKNetwork : SocApiNetwork
	{
		
		// for more API documentation refer to this url:
		//http://dev.odnoklassniki.ru/wiki/display/ok/Odnoklassniki+REST+API+Main

		private const string ApiMethodGetUsersProfiles			= "users.getInfo";
		private const string ApiMethodGetAppFriends				= "friends.getAppUsers";
		private const string ApiMethodGetFriends				= "friends.get";
	    private const string ApiMethodStreamPublish				= "stream.publish";
		private const string ApiMethodGetAlbums					= "photos.getAlbums";
		private const string ApiMethodCreateAlbum				= "photos.createAlbum";
		private const string ApiMethodGetUserGroups				= "group.getUserGroupsByIds";
		private const string ApiMethodGetUserSettings			= "users.getSettings";
		private const string ApiMethodHasAppPermission			= "users.hasAppPermission";
		private const string ApiMethodSetUserStatus				= "users.setStatus";
		private const string ApiMethodShareLink					= "share.addLink";

		private const string PERMISION_SET_STATUS				= "SET_STATUS";
		private const string PERMISION_PHOTO_CONTENT			= "PHOTO_CONTENT ";
		private const string PERMISION_PUBLISH_TO_STREAM		= "PUBLISH_TO_STREAM";
		private const string PERMISION_MESSAGING				= "MESSAGING ";
		
		private const string ApiVersion							= "2.0";
		private const string ResponseFormat						= "JSON";
		
		private const string ImgUrl								= "http://static.game.example/assets/ok/image/";
		
		// Posting params hash
		private static Hashtable _publishRequestParams;

		private string _viewerId;
		private string _userUid;
		private string _appKey;
		private string _sessionKey;
		private string _sessionSecretKey;
		
		private string _okApiURL;

		private List<string> _allFriendIds;

		Ok.FAPIWrapper _fapiWrapper;

		private int _referrer;
		private Hashtable _flashVars;
		private string _unique_post_tag;
		private string _unique_invite_tag;
		private string _unique_notify_tag;
		private string _ad;
		
		private string _refplace;
		
		private string _temp_status_string;
		
		private List<SocApiUser> _friendlist;
		
		private bool _has_status_permission;


		SocApiUserListDelegate _current_request_delegate;

		public OKNetwork(Hashtable flashVars)
		{
			_flashVars = flashVars;

			_appKey			= _flashVars["application_key"].ToString();
			_sessionKey		= _flashVars["session_key"].ToString();
			_sessionSecretKey = _flashVars["session_secret_key"].ToString();
			_viewerId		= _flashVars["logged_user_id"].ToString();
			_okApiURL		= _flashVars["api_server"].ToString() + "fb.do?";
			
			_fapiWrapper = MonoSingleton<Ok.FAPIWrapper>.Instance;
			_fapiWrapper.init_api(_flashVars["apiconnection"].ToString());
			
			_publishRequestParams = new Hashtable();
			
			_allFriendIds = new List<string>();

			_fapiWrapper.AddEventListener("fapiConnected", FAPIConnectedHandler);
			_fapiWrapper.AddEventListener("fapiCallback", FAPICallbackHandler);
			_fapiWrapper.AddEventListener("fapiCallback", StreamPublishHandler);
			
			if(_flashVars.ContainsKey("custom_args"))
			{
				Hashtable custom_flash_vars = make_params_hash_from_query(_flashVars["custom_args"].ToString());
				//обрезаем искусственный рефаааррэллл
				if(custom_flash_vars.ContainsKey("ad"))
				{
                    _ad = custom_flash_vars["ad"].ToString();
				}

                //Необработанный реффал
                if (custom_flash_vars.ContainsKey("adv_id"))
                {     
                    _ad = custom_flash_vars["adv_id"].ToString();
                }
				
				if(custom_flash_vars.ContainsKey("unique_post_tag"))
				{
					_unique_post_tag = custom_flash_vars["unique_post_tag"].ToString();
				}
				
				if(custom_flash_vars.ContainsKey("unique_invite_tag"))
				{
					_unique_invite_tag = custom_flash_vars["unique_invite_tag"].ToString();
				}
				
				if(custom_flash_vars.ContainsKey("unique_notify_tag"))
				{
					_unique_notify_tag = custom_flash_vars["unique_notify_tag"].ToString();
				}
			}
			
			if(_flashVars.ContainsKey("refplace"))
			{
				_refplace = _flashVars["refplace"].ToString();
				
				switch(_refplace)
				{
				case "friend_feed":
					if(string.IsNullOrEmpty(_unique_post_tag))
					{
						_unique_post_tag = MD5Wrapper.Md5Sum(_flashVars["referer"].ToString()).Substring(0, 16);
					}
					break;
					
				case "friend_invitation":
					if(string.IsNullOrEmpty(_unique_invite_tag))
					{
						_unique_invite_tag = MD5Wrapper.Md5Sum(_flashVars["referer"].ToString()).Substring(0, 16);
					}
					break;
				}
			}
		}
		
		public void on_init()
		{
		}

		private Hashtable make_params_hash_from_query(string query_string)
		{
			Hashtable hash = new Hashtable();
			
			foreach(string keyVal in query_string.Split('&'))
			{
				string[] pair = keyVal.Split('=');
				
				if(pair.Length > 1)
				{
					hash[pair[0]] = pair[1];
				}
			}

			return hash;
		}
		
		/*################################################################
		 event handlers
		 ################################################################*/
		
		private void FAPICallbackHandler(SimpleEvent simpleEvent)
		{
			var fapiEvent = ((FAPIEvent)simpleEvent);
			
			RtsDebug.Log("=== ODNODKLASSNIKI callback === method: " + fapiEvent.Method + "; result: " + fapiEvent.Result + "; data: " + fapiEvent.Data.ToString());
			
			switch(fapiEvent.Method)
			{
				case "showPayment":
					onOrderSuccess(fapiEvent.Result == "ok");
					
					break;
				
				case "showPermissions":
				
					if(fapiEvent.Result == "ok")
					{				
						_has_status_permission = true;

						if(!string.IsNullOrEmpty(_temp_status_string))
						{
							setStatus(_temp_status_string);
							
							_temp_status_string = null;
						}
					}
					
					break;
					
				case "showInvite":
				
					RtsDebug.Log("HERE 1");

					if(fapiEvent.Result == "ok")
					{
						RtsDebug.Log("HERE 2");
						StatisticsManager.invite_event((fapiEvent.Data.ToString()).Split(','));
					}
					break;
					
				case "showConfirmation":
				
					if(fapiEvent.Result == "ok")
					{
						StatisticsManager.post_event(null);
					}

					break;
					
				case "showNotification":
					
					if(_current_request_delegate != null && fapiEvent.Result == "ok")
					{
						List<SocApiUser> selectedFriends = new List<SocApiUser>();
					
						var selectedIds = (fapiEvent.Data.ToString()).Split(',');
						
						foreach(var id in selectedIds)
						{
							if(FriendsAllList.getFriendById(id) != null)
							{
								selectedFriends.Add(FriendsAllList.getFriendById(id));
							}
						}
						
						if(selectedFriends.Count > 0)
						{
							_current_request_delegate(selectedFriends);
						}
						
						_current_request_delegate = null;
					}
					
					break;
			}
		}
		
		private Hashtable currentOrderItem;
		
		private void onOrderSuccess(bool success)
		{
			if(currentOrderItem != null && success)
			{
				(currentOrderItem["callback"] as SimpleDelegate)();
			}
		}
		private void FAPIConnectedHandler(SimpleEvent simpleEvent)
		{
			_fapiWrapper.RemoveEventListener("fapiConnected", FAPIConnectedHandler);
			
			DORDAVIOSocApi.GLOBAL_DISPATCHER.dispatchEvent(new NetworkEvent(NetworkEvent.API_READY, null));
		}

		/*################################################################
		 FRIENDS API
		 ################################################################*/

		/**
	     * Gets the friend ids array not using app
	     * @return Gets the friend ids array not using app
	     */
		public List<string> GetNotAppFriendsIds()
		{
			List<string> notAppIds = new List<string>();
			if (_allFriendIds.Count > 0 && FriendsAppList.appFriends != null)
			{
				for(int i = 0, l = _allFriendIds.Count; i < l; i++)
				{
					if(FriendsAppList.appFriends.Contains(_allFriendIds[i]))
					{
						continue;
					}
					notAppIds.Add(_allFriendIds[i]);
				}
			}
			return notAppIds;
		}
		/*################################################################
		PHOTO API
		################################################################*/
		
		/**
         * Creates a public photo album for the user.
         * @param callback Function to receive the response. If undefined, defaults to no callback.
         */ 
		public void CreateAlbum( SocApiDataDelegate callback, string title, int privacy = 0, int commentPrivacy = 0, string description = null)
		{
			Hashtable param = new Hashtable();
			param.Add("title", title);
			param.Add("description", description);
			param.Add("type", "public");
			
			string request = GetRequest(ApiMethodCreateAlbum, param);
			_fapiWrapper.Api(request, callback, null);
		}

		/**
         * Obtains a list of photo albums about a user or group.
         * @param callback Function to receive the response. If undefined, defaults to no callback.
         */
		public void GetAlbums(SocApiDataDelegate callback)
		{
			Hashtable param = new Hashtable();
			param.Add("uid", _viewerId);
			param.Add("count", 100);
			
			string request = GetRequest(ApiMethodGetAlbums, param);
			_fapiWrapper.Api(request, callback, null);
		}
		
		/**
         * Adds photo to Albums
         * @param album_id Album ID
         * @param image File for upload
         */
		public void AddPhotoToAlbum(string album_id, object image)
		{
		}

		/*################################################################
          methods overriden from superclass
          ################################################################*/

        public int referrer
        {
            get { return _referrer; }
        }

        public string ad
        {
            get { return _ad; }
        }

        public string unique_post_tag
        {
            get { return _unique_post_tag; }
        }

        public string unique_invite_tag
        {
            get { return _unique_invite_tag; }
        }

        public string unique_notify_tag
        {
            get { return _unique_notify_tag; }
        }

		public string getUserNetworkId()
		{
			return _viewerId;
		}
		
		public string ref_type
		{
			get {
				return _refplace;
			}
		}

		public void getAppUserInfo(SocApiUserListDelegate callback)
		{
			getProfiles(new string[] {getUserNetworkId()}, callback);
		}
		
		public void getAppFriends(SocApiArrayListDelegate callback)
		{
			string request = GetRequest(ApiMethodGetAppFriends);
			_fapiWrapper.Api(
                request, 
                (object data) =>
				{
					Hashtable dataHash = MiniJsonExtensions.hashtableFromJson(data as string);
					
					callback(dataHash["uids"] as ArrayList);
				},
                (object data) =>
                {
					callback(new ArrayList());
                }
            );
		}
		
		public void getAllFriends(SocApiUserListDelegate callback)
		{
			string request = GetRequest(ApiMethodGetFriends);
			_fapiWrapper.Api(
                request,
                (object data) =>
                {
					ArrayList _filedsBox = MiniJsonExtensions.arrayListFromJson(data as string);
					int l = _filedsBox.Count;
					_allFriendIds.Clear();
					for(int i = 0; i < l; i++)
					{
						_allFriendIds.Add(_filedsBox[i].ToString());
					}

					for(int i = 0; i < FriendsAppList.appFriends.Count; i++)
					{
						if(_filedsBox.IndexOf(FriendsAppList.appFriends[i]) == -1)
						{
							_filedsBox.Add(FriendsAppList.appFriends[i]);
						}
					}
					
					List<string> _strings = new List<string>();
					foreach(object uid in _filedsBox)
					{
						_strings.Add(uid.ToString());
					}

					string[] __friendIds = _strings.ToArray();
					
					_friendlist = create_users(__friendIds);
					
					callback(_friendlist);
					
					getProfilesParticaly(__friendIds);

				},
                (object data) =>
                {
					callback(new List<SocApiUser>());
                }
            );
		}
		
		private List<SocApiUser> create_users(string[] user_ids)
		{
			List<SocApiUser> _friends = new List<SocApiUser>();
			foreach(string id in user_ids)
			{
				SocApiUser user = new SocApiUser();
				
				user.first_name = id;
				user.network_id = id;
				user.last_name = String.Empty;
				user.sex = String.Empty;
				user.bdate = String.Empty;
			
				_friends.Add(user);
			}
			return _friends;
		}
		
		private void getProfilesParticaly(string[] user_ids, int margin = 0)
		{
			SocApiUserListDelegate proxyCallBack = delegate(List<SocApiUser> users)
			{
				for(int i = 0; i < _friendlist.Count; i++)
				{
					for(int j = 0; j < users.Count; j++)
					{
						if(_friendlist[i].network_id == users[j].network_id)
						{
							_friendlist[i].CopyFrom(users[j]);
						}
					}
				}
				
				getProfilesParticaly(user_ids, margin);				
			};
			
			const int perPage = 100;
			
			List<string> requestIds = new List<string>();
			
			for (int i = margin; i < margin + perPage && i < user_ids.Length; i++)
			{
				requestIds.Add(user_ids[i]);
			}
			
			margin = margin + perPage;
			
			if (requestIds.Count > 0)
			{
				getProfiles(requestIds.ToArray(), proxyCallBack);
			}
		}

		/**
     * Obtains info about users.
     * @param callback Callback function to receive result of the operation.
     * If undefined, defaults to no callback
     * @param uids Comma-separated IDs of users whose info are obtained. The maximum size of the array is 100.
     * @param fields -Comma-separated list of fields whose values must be obtained for users . By default, id and first & last names are obtained.
     */
		public void getProfiles(string[] uids, SocApiUserListDelegate callback)
		{
			if(uids.Length == 0)
			{
				callback(new List<SocApiUser>());
				return;
			}

			Hashtable requestParams = new Hashtable() {
				{"uids", String.Join(",", uids)},
				{"fields", "uid,first_name,last_name,pic_1,gender,birthday,locale"}
			};

			string request = GetRequest(ApiMethodGetUsersProfiles, requestParams);
			
			_fapiWrapper.Api(request, delegate(object data)
			{
				FetchUserInfo(MiniJsonExtensions.arrayListFromJson(data as string), callback);
				
			}, delegate(object data)
			{
				callback(new List<SocApiUser>());
			});
		}
		
		/**
     * Checks admin group status .
     * @param callback The function to call when response is received. Defaults to NULL if not specified.
     * @param user id.
     * @param group id.
     */
		public void userInGroup(BooleanDelegate callback, string user_id, string group_id)
		{
			Hashtable requestParams = new Hashtable();
			if (!string.IsNullOrEmpty(user_id))
			{
				requestParams["uids"] = user_id;
			}

			if (!string.IsNullOrEmpty(group_id))
			{
				requestParams["group_id"] = group_id;
			}

			string request = GetRequest(ApiMethodGetUserGroups, requestParams);
			
			_fapiWrapper.Api(request, delegate(object data)
			{
				string[] status = new string[] { "ACTIVE", "ADMIN", "MODERATOR" };
				ArrayList UserGroups= MiniJsonExtensions.arrayListFromJson(data.ToString());
				if (UserGroups != null)
				{
					for (int i = 0; i < UserGroups.Count; i++)
					{
						Hashtable UserGroup = UserGroups[i] as Hashtable;
						if (UserGroup != null && Array.IndexOf(status, UserGroup["status"].ToString()) != -1)
						{
							callback(true);
							return;
						}
					}
				}
				callback(false);
			}, null);
		}
		
		/* USER API */
		/**
     * Gets users account Settings to check initial relation to the app.
     * @param callback The function to call when response is received. Defaults to NULL if not specified.
     */
		public void getUserSettings(SimpleDelegate callback)
		{
			string request = GetRequest(ApiMethodGetUserSettings);
			
			_fapiWrapper.Api(request, delegate(object responce)
			{
				callback();
				
			}, delegate(object responce)
			{
				callback();
				
			});
		}

		/**
		 * Obtains the assignment of a permission to the application.
		 * @param callback The function to call when response is received. Defaults to NULL if not specified.
		 */
		public void checkPermisions(SimpleDelegate callback)
		{
			Hashtable requestParams = new Hashtable();
			requestParams["ext_perm"] = PERMISION_SET_STATUS;

			string request = GetRequest(ApiMethodHasAppPermission, requestParams);
			_fapiWrapper.Api(request, delegate(object responce)
			{
				if(!Boolean.TryParse(responce.ToString(), out _has_status_permission))
				{
					var resposeJSON = MiniJsonExtensions.hashtableFromJson(responce.ToString());
					
					if(resposeJSON != null && resposeJSON.ContainsKey("error_code") && resposeJSON["error_code"].ToString() == "102")
					{
						DORDAVIOSocApi.GLOBAL_DISPATCHER.dispatchEvent(new NetworkEvent(NetworkEvent.INIT_FAIL, null));
					}
				}

				callback();

			}, delegate(object responce)
			{
				callback();
				
			});
		}

		/**
		 * Sets the current user's app status.
		 * @param status The user's app status
		 */
		public void setStatus(string status)
		{
			if(_has_status_permission)
			{
				Hashtable requestParams = new Hashtable();
				requestParams["status"] = status;
				
				string request = GetRequest(ApiMethodSetUserStatus, requestParams);
				
				_fapiWrapper.Api(request, delegate(object responce)
				{
					Debug.Log("Status responce:" + responce.ToString());
					
					if(responce.ToString() == "true")
					{
						DORDAVIOSocApi.GLOBAL_DISPATCHER.dispatchEvent(new NetworkEvent(NetworkEvent.STATUS_SET, null));
					}

				}, delegate(object responce)
				{
					
				});
			}
			else
			{
				_temp_status_string = status;
				
				Application.ExternalCall("FAPI.UI.showPermissions", "[\"" + PERMISION_SET_STATUS + "\"]");
			}
		}

		/**
		 * Returns language used by the user
		 */
		public string getLanguage()
		{
			return "ru";
		}
		
		/*################################################################
          eof methods overriden from supercless
          ################################################################*/
		public void saveAuthData(string user_id, string key)
		{
		}
		
		/*################################################################
          Social network API
          ################################################################*/
              
        public void showInviteWindow()
        {
        	Application.ExternalCall("FAPI.UI.showInvite", LanguageManager.get_key("friend_invite_text"));
		}

        public void shareLink(string message = null)
        {
            string request;

            Hashtable requestParams = new Hashtable() {
                { "linkUrl", "http://web.game.example/Server/iframe/index-ok.html" }
            };

            if (!String.IsNullOrEmpty(message))
            {
                requestParams["comment"] = message;
            }

            request = GetRequest(ApiMethodShareLink, requestParams);
            _fapiWrapper.Api(request, delegate(object responce)
            {
                Debug.Log("Status responce:" + responce.ToString());

            }, delegate(object responce) { } );
        }

        public void sendNoticeOnWall(string user_id, string message, WallPostImageType image, int photo_id, SocApiDataDelegate callback)
        {
            // Clear previos records
            _publishRequestParams.Clear();

            _publishRequestParams.Add("message", image.wall_title);

            if (!String.IsNullOrEmpty(image.attachment))
            {
                _publishRequestParams.Add("attachment", 
                    "{\"caption\":\"" + image.wall_text + "\",\"media\":[{\"src\":\"" + image.attachment  + "\",\"type\":\"image\"}]}"
                );
            }

            _publishRequestParams = GetParams(ApiMethodStreamPublish, _publishRequestParams);
            Application.ExternalCall("FAPI.UI.showConfirmation", ApiMethodStreamPublish, image.wall_text, _publishRequestParams["sig"]);
        }

        private void StreamPublishHandler(SimpleEvent simpleEvent)
        {
            FAPIEvent _fapiEvent = ((FAPIEvent)simpleEvent);

            if (_fapiEvent.Method != "showConfirmation" || _fapiEvent.Result != "ok")
            {
                return;
            }
            
            _publishRequestParams.Add("resig", _fapiEvent.Data.ToString());
            
            string request = ParseParamsToRequest(_publishRequestParams);
            _fapiWrapper.Api(request, delegate(object responce)
            {
                RtsDebug.Log("result: " + responce);

            }, delegate(object responce) { });
        }

        public void showPaymentOrOrderBox(string needReals, int golds, string orderItem, string orderType, string payment_text, SimpleDelegate callback)
        {
            currentOrderItem = new Hashtable();

            currentOrderItem["orderItem"] = orderItem;
            currentOrderItem["orderType"] = orderType;
            currentOrderItem["callback"] = callback;
            
            string attribute = orderType + "|" + orderItem;

            Application.ExternalCall( 
				"FAPI.UI.showPayment", 
					payment_text,
					attribute,
					attribute,
					needReals,
					null,
					null,
					"ok",
					"true"
            );
		}

		/** 
		 * Invites a friend
		 * @param message The user-generated, free-form message to display in the request
		 * @param uid The user ID of the person to send the request to. Leave blank for showing the friend selector dialog
		 * @param selected_friends Called when friends selection ended. Receives NetworkServiceUser[] parameter of selected users. Check sApi.isAppFriends to detect if friend is an app user
		 */
		public void sendRequest(string message, string uid = "", SocApiUserListDelegate selected_friends = null)
		{
			_current_request_delegate = selected_friends;

			Application.ExternalCall("FAPI.UI.showNotification", message, (uid != string.Empty ? uid : null));
		}

		/** 
		 * Invites all friends
		 * @param message The user-generated, free-form message to display in the request
		 * @param uids List of uids
		 */
		public void sendRequestAll(string message, string[] uids)
		{
			
		}
		
		/*################################################################
          helpers
          ################################################################*/
		private void FetchUserInfo(ArrayList data, SocApiUserListDelegate callback)
		{
            List<SocApiUser> _friendlist = new List<SocApiUser>();
            
            foreach (Hashtable item in data)
            {
                SocApiUser user = new SocApiUser();

                user.first_name = item["first_name"].ToString();
                user.network_id = item["uid"].ToString();
                user.last_name = item["last_name"].ToString();
                user.photo = item["pic_1"].ToString();
                user.sex = item.ContainsKey("gender") ? (item["gender"].ToString() != "male" ? "1" : "2") : String.Empty;
                user.bdate = item.ContainsKey("birthday") ? item["birthday"].ToString() : String.Empty;

                _friendlist.Add(user);
            }

            if (callback != null)
            {
                callback(_friendlist);
            }
        }

        private string GetRequest(string apiMethod, Hashtable param = null)
		{
			param = GetParams(apiMethod, param);

			return ParseParamsToRequest(param);
		}

        private Hashtable GetParams(string apiMethod, Hashtable param)
        {
            if (param == null)
			{
				param = new Hashtable();
			}
			
			param.Add("method", apiMethod);
			param.Add("format", ResponseFormat);
			param.Add("session_key", _sessionKey);
			param.Add("application_key", _appKey);
			
			param.Add("sig", CreateSignature(param));

            return param;
        }

		private string CreateSignature(Hashtable param)
		{
			ICollection keys = param.Keys;
			int length = keys.Count;
			
			List<string> paramValue = new List<string>(length);

			string sigValue = string.Empty;

			foreach (string key in keys)
			{
				sigValue = key + "=" + param[key];
				paramValue.Add(sigValue);
			}
			
			paramValue.Sort();

			//Adding session secret key to params
			sigValue = string.Empty;
			for (int i = 0; i < length; i++)
			{
				sigValue += paramValue[i];
			}

			sigValue += _sessionSecretKey;

			return MD5Wrapper.Md5Sum(sigValue);
		}

		private string ParseParamsToRequest(Hashtable param)
		{
			ICollection keys = param.Keys;
			int length = keys.Count;
			
			List<string> paramValue = new List<string>(length);
			
			foreach (string key in keys)
			{
				paramValue.Add(key + "=" + Uri.EscapeDataString(Convert.ToString(param[key])));
			}
			
			paramValue.Sort();
			
			return _okApiURL + string.Join("&", paramValue.ToArray());
		}

		/*################################################################
	      helpers eof
          ################################################################*/
		
		public string auth_key
		{
			get {
				return "local";
			}
		}

		public void addRequestParams(Hashtable data)
		{
			data["user_id"] = _viewerId;
			data["auth_key"] = DORDAVIOSocApi.api.auth_key;
		}

		public void go_faq(string url)
		{
			Application.ExternalCall("go_faq", url);
		}
		
		public void go_support()
		{
			Application.ExternalCall("go_support", SharedConfig.support_url);
		}
	}
}
