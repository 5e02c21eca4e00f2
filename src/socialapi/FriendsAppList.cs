/*
 * Holds the ordered network ids of friends who also play, lets callers walk them one at a time
 * with a cursor, and copies server data onto the matching FriendsAllList profiles. That data
 * covers level, name, clan, rating and gift state. The id list and the cursor are static and
 * shared. reset both rewinds the cursor and drops ids that have no profile in FriendsAllList, so
 * allFriends must be set before reset runs on a non-empty list.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace socialapi
{
	/// <summary>
	/// Friends app list.
	/// </summary>
	public class FriendsAppList
	{
		private static List<string> _appFriends;
		private static int _index;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="FriendsAppList"/> class.
		/// </summary>
		public FriendsAppList() { _appFriends = new List<string>(); reset(); }
		
		public static void reset()
		{
		    _index = -1;
			sortByLevel();
		}
		
		/// <summary>
		/// Rebuilds _appFriends from the filtered profiles in their current order; ids with no
		/// profile in FriendsAllList are dropped.
		/// </summary>
		private static void sortByLevel()
		{
			List<SocApiUser> users = createTempArray();

			if(users != null)
			{
				_appFriends = new List<string>();
				foreach(SocApiUser user in users)
				{
				    _appFriends.Add(user.network_id);
				}
			}
		}
		
		private static List<SocApiUser> createTempArray()
		{
			List<SocApiUser> user_list = new List<SocApiUser>();
			
			foreach(string userId in _appFriends)
			{
			    SocApiUser user = FriendsAllList.getFriendById(userId);
				if(user != null)
				{
				    user_list.Add(user);
				}
			}		  		  
			return user_list;
		}
		
		public static List<string> appFriends
		{
		    get { return _appFriends; }
            set { _appFriends = value; }
		}
		
		/// <summary>
		/// Checks if issetfriend by identifier.
		/// </summary>
		/// <returns>
		/// The issetfriend by id.
		/// </returns>
		/// <param name='userNetworkId'>
		/// User network identifier.
		/// </param>
		public static bool issetFriendById(string userNetworkId)
		{
		    return _appFriends == null ? false : !(_appFriends.IndexOf(userNetworkId) < 0);
		}
		
		/// <summary>
		/// Gets the next friend identifier.
		/// </summary>
		/// <returns>
		/// The friend identifier.
		/// </returns>
		public static string nextFriendId()
		{
		    // Pre-increments the cursor. With ids A, B, C, successive calls return A, B, C and
		    // then an empty string. That empty-string call also resets the cursor, so the next
		    // call returns A again.
		    _index ++;
		    if (_appFriends != null && _index < _appFriends.Count) { return _appFriends[_index]; }
		    else { reset(); return string.Empty; }
		}
		
		/// <summary>
		/// Get need fo next call
		/// </summary>
		/// <returns></returns>
		public static	bool hasNextFriend(){
			// True when the next nextFriendId call will return an id rather than an empty string.
			return _index +1 < _appFriends.Count;
		}
		
		/// <summary>
		/// Loads the server info.
		/// </summary>
		/// <param name='array'>
		/// Array.
		/// </param>
		public static void load_server_info (ArrayList array)
		{
		    // Each entry must carry user_id, level, clan_id and rating as numeric text. A missing
		    // or non-numeric value makes ToString or int.Parse throw, which stops processing of
		    // the remaining entries. Entries whose id is not in the app list are skipped.
		    foreach(Hashtable user in array)
			{
			    string network_id = user["user_id"].ToString();
			    if (issetFriendById(network_id)) 
			    {
			        SocApiUser profile = FriendsAllList.getFriendById(network_id);
			        if (profile != null) 
			        {
			            profile.level = int.Parse(user["level"].ToString());
						profile.server_name = user["name"] != null ? user["name"].ToString() : "Noname" ;
						profile.clan_id = int.Parse(user["clan_id"].ToString());
						profile.rating = int.Parse(user["rating"].ToString()) ;
						// clan_icon is read only for a clan member whose entry has clan_name, so
						// both keys are expected together.
						if(profile.clan_id > 0 && user.ContainsKey("clan_name")){
							profile.clan_name = user["clan_name"].ToString();
							profile.clan_icon = int.Parse(user["clan_icon"].ToString());
						}
						
						if(user.ContainsKey("gift_time")){
							int gift_time = int.Parse(user[ "gift_time" ].ToString());
							// Both times are in seconds and are cut to whole days. Example:
							// server_time 172800 is day 2, and gift_time 190000 is also day 2, so
							// FLAG_GIFTED is set; gift_time 100000 (day 1) leaves it unset. The
							// flag is only added here, never cleared.
							int current_day = (int)(Config.scene.server_time / 86400);
							int last_gift_day = (int)(gift_time/ 86400);
							if(last_gift_day >= current_day){
								profile.addFlag(SocApiUser.FLAG_GIFTED);	
							}
						}
			        } else { UnityEngine.Debug.Log("lost friend:" + network_id); }
			    }
			}
		}
		
		public static string toStr()
		{
		    return string.Join(",", _appFriends.ToArray());
		}
		
		/// <summary>
		/// Same lookup as createTempArray: profiles in app-list order, skipping ids that have no
		/// profile.
		/// </summary>
		public static List<SocApiUser> getFullFriendsInfo()
        {
			List<SocApiUser> full_friends_info = new List<SocApiUser>();
			
			foreach(string user_id in _appFriends)
			{
			    SocApiUser user = FriendsAllList.getFriendById(user_id);
				if(user != null)
				{
					full_friends_info.Add(user);
				}
			}
            return full_friends_info;
		}
	}
}
