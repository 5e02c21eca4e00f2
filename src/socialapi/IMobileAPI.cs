/*
 * Defines the base shared by the Facebook, Play Games and Game Center sign-in wrappers and the
 * event they dispatch. MobileApiEvent carries a type string plus optional data, such as the new
 * account. The achievement methods default to doing nothing and returning false, so only platforms
 * that override them support achievements.
 */
using UnityEngine;
namespace socialapi
{
	public class MobileApiEvent : SimpleEvent {
		public static string ACCOUNT_CHANGE = "account_change";
		public static string INITED = "inited";
		public static string FB_ACCOUNT_CHANGE = "fb_account_change";
		public static string FB_LOGOUT = "fb_logout";
		public static string FB_INITED = "fb_inited";
		private object _data;
		public MobileApiEvent(string type, object data = null) : base(type){
			_data = data;
		}
		public object Data{
			get { return _data; }
		}
	}
	public abstract class IMobileApi : EventDispatcher {

		public abstract void init();
		public virtual void add_achievement_progress(string achievementID, float progressCompleted = 100){}
		public virtual bool achievement_exist(string achievementID){return false;}
		public virtual void show_achievements(){}
		public abstract void connect_after_load();
		public abstract void connect();

		public abstract void disconnect();
		public abstract void reset();
		public abstract bool isConnected();
		public abstract string account {get;}
	}
}
