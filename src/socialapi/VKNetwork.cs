/*
 * Wraps a browser social network's JavaScript API for the game: it reads launch parameters from
 * the flashvars table, sends named API requests through APIConnection with success and error
 * delegates, and opens the network's invite, request, payment and order boxes. Profile loading
 * takes two steps: friend id lists come back first and are then resolved to SocApiUser objects
 * through getProfiles and fetchUserInfo. Purchases keep a single pending order in
 * currentOrderItem, which the order success, fail and cancel events clear. Results reach callers
 * only through the delegates they pass in, and most error handlers here do nothing, so a failed
 * request may produce no callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace socialapi
{
	public class VKNetwork : SocApiNetwork{

		public static bool offerShow;
		private APIConnection _api_connection;
		private Hashtable _flashvars;
		private SocApiPostDelegate _on_post_saved;
		private int _referrer;
		private List<SocApiUser> friendLis;
		private List<SocApiUser> _appFriends;
		private SimpleDelegate _getFriendsCallback;
		private Hashtable currentOrderItem;
		private string _auth_key;
		private string _ad;

		/// <summary>
		/// The order listeners are hooked here, before any showOrderBox call, because their
		/// handlers run the purchase callback and clear the pending order. A referrer starting with
		/// "ad_" is kept whole in _ad, e.g. "ad_42"; any other referrer is ignored.
		/// </summary>
		public VKNetwork(Hashtable flashVars){
			_flashvars = flashVars;

			_api_connection = new APIConnection();
			
			_api_connection.addEventListener("onOrderSuccess",onOrderSuccess);
			_api_connection.addEventListener("onOrderFail",onOrderFail);
			_api_connection.addEventListener("onOrderCancel",onOrderCancel);
			
			if (flashVars["referrer"] != null){
				string ref_str = flashVars["referrer"].ToString();
				if(ref_str.StartsWith("ad_")) _ad = ref_str;
			}
			
			if (_flashvars.ContainsKey("api_result")){
			}
		}

		public static float offerID = 1343;

		public const string APP_FRIENDS_LOADED = "appFriendsLoaded";
		
		/// <summary>
		/// Read from the launch parameters on every access; it is null when the key is absent or
		/// the value is not a string.
		/// </summary>
		public string auth_key { get { return _flashvars["auth_key"] as string; } }
		
		/// <summary>
		/// Dispatches API_READY on the global dispatcher at once, without any network request.
		/// </summary>
		public void on_init() {
			initComplete(null);
		}
		private void initComplete(SimpleEvent e){
			DORDAVIOSocApi.GLOBAL_DISPATCHER.dispatchEvent(new NetworkEvent(NetworkEvent.API_READY));
		}
		
		public string getUserNetworkId(){
			return _flashvars["viewer_id"] as string;
		}
		
		public void getAppUserInfo(SocApiUserListDelegate callback){
			getProfiles(new string[]{getUserNetworkId()},callback);
		}
		
		/// <summary>
		/// On failure the callback still runs, with an empty list, so callers always get one
		/// answer. A successful reply that is not an ArrayList reaches them as null.
		/// </summary>
		public void getAppFriends(SocApiArrayListDelegate callback){
			_api_connection.api("friends.getAppUsers",new Hashtable(),
				delegate(object data){
					Debug.Log(data);
					callback(data as ArrayList);},
				delegate(object data){
					callback(new ArrayList());}
			);
		}
		
		/// <summary>
		/// Asks for up to 20 friend ids and appends each FriendsAppList.appFriends entry that
		/// IndexOf does not find in the reply. The combined ids are then resolved to profiles
		/// through getProfiles. On failure the callback runs with an empty list.
		/// </summary>
		public void getAllFriends(SocApiUserListDelegate callback){
			_api_connection.api("friends.get",new Hashtable{{"count",20}},delegate(object data){
					ArrayList datas = data as ArrayList;
					for(int i = 0; i < FriendsAppList.appFriends.Count; i++){
						if(datas.IndexOf(FriendsAppList.appFriends[i]) == -1)
							datas.Add(FriendsAppList.appFriends[i]);
					}
					List<string> ids = new List<string>();
					foreach(object friendId in datas)
						ids.Add(friendId.ToString());
					getProfiles(ids.ToArray(),callback);
				},delegate(object data){
					callback(new List<SocApiUser>());
				}
			);
		}
		/// <summary>
		/// An empty id array returns an empty list at once, without a request. Otherwise the ids
		/// are joined by commas, e.g. {"1","2"} becomes "1,2". Errors are logged, and the callback
		/// gets an empty list.
		/// </summary>
		public void getProfiles(string[] uids, SocApiUserListDelegate callback){
			if(uids.Length == 0){
				callback(new List<SocApiUser>());
				return;
			}
			
			_api_connection.api("users.get",new Hashtable {{"uids",string.Join(",",uids)},{"fields","uid,first_name,last_name,photo_medium,sex,bdate"}}
				,delegate(object data){fetchUserInfo(data as ArrayList,callback);},
				delegate(object data){Debug.Log("error"+data); callback(new List<SocApiUser>());}
			);
		}
		
		public void showInviteWindow() {
			_api_connection.callMethod("showInviteBox");
		}
		
		/// <summary>
		/// Each reply entry must carry first_name, uid, last_name and photo_medium, because these
		/// are read without a key check. sex and bdate fall back to an empty string when absent.
		/// The list keeps the reply's order.
		/// </summary>
		private void fetchUserInfo(ArrayList data, SocApiUserListDelegate callback){
			List<SocApiUser> result = new List<SocApiUser>();
			
			foreach(Hashtable d in data){
				SocApiUser user = new SocApiUser();
				user.first_name  	= d["first_name"].ToString();
				user.network_id  	= d["uid"].ToString();
				user.last_name   	= d["last_name"].ToString();
				user.photo	   		= d["photo_medium"].ToString();
				user.sex	   		= d.ContainsKey("sex")?d["sex"].ToString():string.Empty;
				user.bdate	   		= d.ContainsKey("bdate")?d["bdate"].ToString():string.Empty;
				
				result.Add(user);
			}
			if(callback != null)
				callback(result);
		}
		
		/// <summary>
		/// Appends a link tagged with the image name to the message and attaches the image's
		/// current photo id. The image must already have a photo chosen through set_random_photo or
		/// set_photo_by_tag.
		/// </summary>
		public void sendNoticeOnWall(string user_id, string message, WallPostImageType image,int photo_id, SocApiDataDelegate onOK){
			message = message + " http://vk.com/appYOUR_APP_ID?ad_id=post_"+image.name;
			sendApiWallPost(user_id,message,new string[]{image.photoVkId},onOK);
		}
		/// <summary>
		/// Only owner_id and message are always sent. Each optional field is added only when given,
		/// with null or -1 meaning leave it out. Attachments are joined by commas.
		/// </summary>
		private void sendApiWallPost(string owner_id, string message, string[] attachments = null,
									 SocApiDataDelegate onOK = null,
		                             string services = null, 
		                             string from_group = null, 
		                             int signed=-1,
		                             int friends_only = -1) {
			
			Hashtable data = new Hashtable {
				{"owner_id",owner_id},
				{"message",message},
			};
			
			if(attachments != null) data["attachments"] = string.Join(",",attachments);
			if(services 	 != null) data["services"] = services;
			if(from_group    != null) data["from_group"] = from_group;
			if(signed  		 > -1)    data["signed"] = signed;
			if(friends_only  > -1)    data["friends_only"] = friends_only;
			
			_api_connection.api("wall.post", data, onOK, onError);
		}
		
		private void onComplete(object error){
			
		}
		
		private object _photo_to_upload;
		private object _post_image_prms;
		
		private void getServerForPhotoUpload(string method, Hashtable data, SocApiDataDelegate clbFunc){
			_api_connection.api(method,data,delegate(object d) {clbFunc(d);},onError);
		}
		private void loadPhotoToServer(string url, SimpleDelegate clbFunc){
		}
		
		private void saveWallPost(SimpleEvent e = null) {
			
		}
		
		/// <summary>
		/// Runs the stored post callback at most once, with true here and false in postCancel. It
		/// is then cleared so a later event cannot repeat it.
		/// </summary>
		private void postSaved(SimpleEvent e = null) {
			if(_on_post_saved != null){
				_on_post_saved(true);
				_on_post_saved = null;
			}
		}
		
		private void postCancel(SimpleEvent e = null) {
			if(_on_post_saved != null){
				_on_post_saved(false);
				_on_post_saved = null;
			}
		}
		
		/// <summary>
		/// Looks for SharedConfig.group_id among the returned group ids by string comparison. The
		/// callback runs once, with true, on the first match, and is not called at all when nothing
		/// matches or the request fails.
		/// </summary>
		public void userInGroup(BooleanDelegate callback, string user_id, string group_id){
			_api_connection.api("groups.get",new Hashtable{{"uid",user_id}},delegate(object e) {
				ArrayList a = e as ArrayList;
				for(int i = 0, j = a.Count; i < j; i++)
					if(a[i].ToString() == SharedConfig.group_id.ToString()) {callback(true);break;}
				},null);
			}

			public void getUserSettings(SimpleDelegate onGetSettings){
				_api_connection.api("getUserSettings",new Hashtable(),delegate(object e) {
					// The reply is a bit mask, and the callback fires only when bit 256 is set:
					// for example 258 fires and 2 does not.
					int set = (int)e;
					if((set & 256) > 0)
						onGetSettings();
				},null);
			}

			public void checkPermisions(SimpleDelegate callback){
				callback ();
			}
			public void setStatus(string status){
			}

			public void showPaymentOrOrderBox(string needReals, int golds, string orderItem, string orderType, string payment_text, SimpleDelegate orderCompleteCallback){
				showOrderBox(orderItem,orderType,orderCompleteCallback);
			}

			public void showPaymentBox(string needReals, int golds){
				_api_connection.callMethod("showPaymentBox",new Hashtable {{"type","votes"},{"votes",needReals}});
			}

			/// <summary>
			/// Records the item and callback as the single pending order, replacing any earlier
			/// one. The box parameters depend on the type: votes pass the name as the vote amount,
			/// offers pass currency 1, and anything else passes the name as the item.
			/// </summary>
			public void showOrderBox(string itemName, string itemType = "item", SimpleDelegate callback = null){
				currentOrderItem = new Hashtable {{"itemName",itemName},{"itemType",itemType},{"callback",callback}};
				if(itemType == "votes")
					_api_connection.callMethod("showOrderBox",new Hashtable {{"type",itemType},{"votes",itemName}});
				else if(itemType == "offers")
					_api_connection.callMethod("showOrderBox",new Hashtable {{"type",itemType},{"currency",1}});
				else
					_api_connection.callMethod("showOrderBox",new Hashtable {{"type",itemType},{"item",itemName}});
			}
			/// <summary>
			/// The purchase callback runs only on success; fail and cancel just drop the pending
			/// order.
			/// </summary>
			private void onOrderSuccess(SimpleEvent e){
				RtsDebug.Log("[SOCIAL API] Order OK");
				if(currentOrderItem != null && currentOrderItem.ContainsKey("callback") && currentOrderItem["callback"] != null) {
					(currentOrderItem["callback"] as SimpleDelegate)();
				}
				currentOrderItem = null;
			}
			private void onOrderFail(SimpleEvent e){
				RtsDebug.Log("[SOCIAL API] Order fail");
				currentOrderItem = null;
			}
			private void onOrderCancel(SimpleEvent e){
				RtsDebug.Log("[SOCIAL API] Order cancel");
				currentOrderItem = null;
			}
			
			private void onError(object data){
			}

			public int referrer{
				get{
					return _referrer;
				}
			}

			public string ad{
				get{
					return _ad;
				}
			}

			public string unique_post_tag{
				get{
					return string.Empty;
				}
			}

			public string unique_invite_tag{
				get{
					return string.Empty;
				}
			}

			public string unique_notify_tag{
				get{
					return string.Empty;
				}
			}

			public string ref_type{
				get{
					return string.Empty;
				}
			}

			/// <summary>
			/// Only code "3" maps to English; every other value, unknown ones included, yields
			/// Russian.
			/// </summary>
			public string getLanguage(){
				switch(_flashvars["language"].ToString()){
					case "3":
						return "en";
					case "0":
					case "1":
					case "2":
					default:
						return "ru";
				}
			}

			public void showEarnPaymentBox(){
			}

			public void sendRequest(string message, string uid = "", SocApiUserListDelegate selected_friends = null){
				_api_connection.callMethod("showRequestBox",new Hashtable {{"uid",uid},{"message",message}});
			}

			public void sendRequestAll(string message, string[] friends){
			}

			public void saveAuthData(string user_id, string key){
			}

			/// <summary>
			/// Writes into the caller's table rather than returning a new one, and overwrites any
			/// user_id or auth_key already there.
			/// </summary>
			public void addRequestParams(Hashtable data){
				data["user_id"] = Config.viewer_id;
				data["auth_key"] = DORDAVIOSocApi.api.auth_key;
			}

			/// <summary>
			/// Hands the url to the hosting page's go_faq JavaScript function through
			/// Application.ExternalCall.
			/// </summary>
			public void go_faq(string url){
				Application.ExternalCall("go_faq",url);
			}

			public void go_support(){
				Application.ExternalCall("go_support",SharedConfig.support_url);
			}
		}
	}
