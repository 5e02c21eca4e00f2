/*
 * Holds one player or friend profile: identity fields from the social network, game data filled in
 * from the server, and a bit set of per-friend action flags.
 */
using System;

namespace socialapi
{
	public class SocApiUser
	{
	    /// <summary>
	    /// Flag values are single bits combined with OR, and FLAG_ALL is 1 | 2 | 4.
	    /// </summary>
	    public const int FLAG_NONE = 0;
        public const int FLAG_ASKED = 1;
        public const int FLAG_GIFTED = 2;
        public const int FLAG_OPEN_MAP_SENDED = 4;
        public const int FLAG_ALL = 7;
		public const string FEMALE = "1";
		public const string MALE = "2";
		
		public  string network_id;
		public  string first_name;
		public  string last_name;
		public  string server_name;
		public  string photo;
		public  int level;
		public  string email;
		public  string sex;
		public  string bdate;
		public  string country;
		public  int clan_id, clan_icon;
		public  string clan_name;
		public	int rating;
		public  int flag;
		

		public SocApiUser ()
		{
		    network_id = "0";
		    first_name = string.Empty;
		    last_name = string.Empty;
			photo = string.Empty;
			level = 0;
			email = string.Empty;
		    sex = string.Empty;
		    bdate = string.Empty;
		    country = string.Empty;
		    clan_id = 0;
		    clan_icon = 0;
			clan_name = string.Empty;
			rating = 0;
			flag = FLAG_NONE;
		}
		
		/// <summary>
		/// Copies only the personal profile fields. network_id, level, server_name, clan data,
		/// rating and flags keep their values.
		/// </summary>
		public void CopyFrom(SocApiUser user) {

            first_name = user.first_name;
            last_name  = user.last_name;
            email      = user.email ;
            sex        = user.sex ;
            bdate      = user.bdate ;
            country    = user.country ;
            photo      = user.photo ;
        }

        /// <summary>
        /// Accepts year-first dashes or year-last dots, so 1990-05-12 and 12.05.1990 both give
        /// 1990. Anything else, including an empty or null date, yields the fallback 9999.
        /// </summary>
        public string birthYear()
        {
            if (bdate == null || bdate.Length == 0) { return "9999"; }
            string[] parts = bdate.Split('-');
            if(parts.Length == 3 && parts[0].Length == 4) { return parts[0]; }
            parts = bdate.Split('.');
            if(parts.Length == 3 && parts[2].Length == 4) { return parts[2]; }
            return "9999";
        }

        /// <summary>
        /// A profile counts as registered once it has a non-zero level, which
        /// FriendsAppList.load_server_info sets.
        /// </summary>
        public bool registed { get { return level != 0; } }
        
        public void addFlag(int flag)
		{
		    this.flag = this.flag | flag;
		}
		
		public bool hasFlag(int flag)
		{
		    // True if any of the given bits is set, so hasFlag(FLAG_ALL) holds when just one flag
		    // is present.
		    return (this.flag & flag) != 0;
		}
		
		public bool is_photo_valid()
		{
		    // Rejects empty photos and the two placeholder images that MobileNetwork and NoNetwork
		    // assign in getProfiles, so their generated profiles never pass.
		    return !string.IsNullOrEmpty(photo) 
			    && photo.IndexOf("camera_a.gif") == -1 
				&& photo.IndexOf("stub_50x50.gif") == -1;
		}
		
		public int age 
		{
			get
			{
				// Uses the local clock. With the 9999 fallback, the result is negative.
				int user_birth = int.Parse(this.birthYear());
				int current_year = DateTime.Now.Year;
				return current_year - user_birth;
			}
		}
	}
}
