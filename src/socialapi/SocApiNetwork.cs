/*
 * Declares the contract a social network backend fulfils for the game: read-only identity and tag
 * strings, setup and auth calls, and friend, group, wall, invite, payment and help actions. The
 * file also declares the callback delegate types these use. Every method returns void or a string,
 * so results such as user or friend lists come back through the delegate passed in.
 */
using System.Collections;
using System.Collections.Generic;

namespace socialapi
{
	/// <summary>
	/// The social network the game runs on (VK, OK, mobile, or none). Each network class
	/// implements these members.
	/// </summary>
	public interface SocApiNetwork
	{
		string ad { get; }
		string auth_key { get; }
		string ref_type { get; }
		string unique_post_tag { get; }
		string unique_invite_tag { get; }
		string unique_notify_tag { get; }

		void on_init();
		string getLanguage();
		string getUserNetworkId();
		void saveAuthData(string user_id, string key);
		void addRequestParams(Hashtable data);
		void getAppUserInfo(SocApiUserListDelegate callback);
		void getAppFriends(SocApiArrayListDelegate callback);
		void getAllFriends(SocApiUserListDelegate callback);
		void checkPermisions(SimpleDelegate callback);
		void userInGroup(BooleanDelegate callback, string user_id, string group_id);
		void setStatus(string status);
		void showInviteWindow();
		/// <summary>
		/// uid and selected_friends may be left out; they default to an empty string and null.
		/// </summary>
		void sendRequest(string message, string uid = "", SocApiUserListDelegate selected_friends = null);
		void sendNoticeOnWall(string user_id, string message, WallPostImageType image, int photo_id, SocApiDataDelegate callback);
		void showPaymentOrOrderBox(string needReals, int golds, string orderItem, string orderType, string payment_text, SimpleDelegate callback);
		void go_faq(string url);
		void go_support();
	}

	public delegate void SocApiDataDelegate(object data);
	public delegate void SocApiUserListDelegate(List<SocApiUser> users);
	public delegate void SocApiUserDelegate(SocApiUser user);
	public delegate void SocApiArrayListDelegate(ArrayList list);
	public delegate void SocApiPostDelegate(bool success);
	public delegate void BooleanDelegate(bool value);
}

namespace socialapi.Ok
{
	/// <summary>
	/// Declared in socialapi.Ok, so code outside that namespace must import it or write
	/// socialapi.Ok.RequestDelegate.
	/// </summary>
	public delegate void RequestDelegate(bool success, string data);
}
