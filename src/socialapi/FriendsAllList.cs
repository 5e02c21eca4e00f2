/*
 * Keeps the static list of every friend profile and derives from it the friends who do not play
 * the game, using FriendsAppList as the membership test. allFriends must be assigned before any
 * lookup here. FriendsAppList should already hold its ids when notAppFriends is first read,
 * because that list is built once and kept; if no app ids are loaded yet, every friend lands in
 * it.
 */
using System.Collections.Generic;

namespace socialapi
{
	public class FriendsAllList
	{
		private static List<SocApiUser> _allFriends;
		private static List<SocApiUser> _notAppFriends;
		
		public FriendsAllList() {}
		
		public static List<SocApiUser> allFriends
		{
		    get { return _allFriends; }
            set { _allFriends = value; }
		}
		
		public static List<SocApiUser> notAppFriends
		{
		    get
		    {
		        // Built on first read and cached. Later changes to allFriends or to FriendsAppList
		        // do not rebuild it.
		        if (_notAppFriends == null)
                {
                    _notAppFriends = new List<SocApiUser>();
					for (int i = 0; i < _allFriends.Count; i ++)
					{
					    if (!FriendsAppList.issetFriendById(_allFriends[i].network_id))
                        {
                            _notAppFriends.Add(_allFriends[i]);
                        }					    
					}
                }
                return _notAppFriends;
		    }
		}
		
		public static List<string> notAppFriendsIds()
		{
            List<SocApiUser> users = notAppFriends;		    
            List<string> result = new List<string>();
            for(int i = 0; i < users.Count; i++)
            {
                result.Add(users[i].network_id);
            }
            return result;
		}
		
		
		
		/// <summary>
		/// Get random not game users.
		/// </summary>
		/// <returns>
		/// The random not app friends.
		/// </returns>
		/// <param name='count'>
		/// Count.
		/// </param>
		public static List<SocApiUser> getRandomNotAppFriends(int count) 
		{
			List<SocApiUser> result = new List<SocApiUser>();
			int index = 0;
			List<SocApiUser> users = notAppFriends;
            // Random picks happen only when count is at least two below the pool size. For
            // example, with 10 users, count 3 gives 3 distinct random friends, while count 9 or
            // more returns all 10. A count of 0 or less returns an empty list. Repeats are
            // discarded and drawn again, so the loop ends once count distinct users are found.
            if(users.Count > 0 && count < users.Count - 1)
            {
                while (count > 0)
                {
                    index = UnityEngine.Random.Range(0, users.Count);
                    if (result.IndexOf(users[index]) == -1)
                    {
                        result.Add(users[index]);
                        --count;
                    }
                }
            }
            else
            {
                // Returns the cached list itself, not a copy, so a caller that changes it changes
                // notAppFriends.
                result = users;
            }
		    
		    return result;
		}
		
		/// <summary>
		/// Get friend by network id.
		/// </summary>
		/// <returns>
		/// The friend by id.
		/// </returns>
		/// <param name='userNetworkId'>
		/// User network identifier.
		/// </param>
		public static SocApiUser getFriendById(string userNetworkId)
		{
			// Linear scan that returns the first profile with a matching network_id, or null if
			// none matches.
			foreach(SocApiUser friend in _allFriends)
			{
				if(friend.network_id == userNetworkId) 
				{ 
					return friend; 
				}
			}
			return null;
		}
	}
}
