/*
 * Describes one clan member parsed from a JSON hashtable, including their post, troop counters and
 * the units donated to them. Donated units are kept as a list of `DonateData` entries; they can be
 * added to or cleared, and `current_capacity` totals their shop sizes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClanUserBase 
{
	public enum clan_posts
	{
		/// <summary>
		/// `Enum.Parse` in `from_json_data` accepts either these names or their numeric values.
		/// </summary>
		member = 1,
		officer = 2,
		master = 3
	}
	
	private int _id;
	private string _user_id;
	private string _name;
	private int _clan_id;
	private int _request;
	private int _request_time;
	private int _defeat_time;
	private int _user_rank;
	private int _troops_sent;
	private int _troops_recieved;
	private clan_posts _post;
	private string _clan_name;
	private int _level;
	private int _clan_icon;
	
	public bool fake_attack_used;
	
	List<DonateData> _donate_data;
	
	public ClanUserBase ()
	{
	}
	
	public int ClanId 
	{
		get
		{
			return _clan_id;
		}
		set
		{
			_clan_id = value;
		}
	}
	public int DefeatTime 
	{
		get
		{
			return _defeat_time;
		}
	}
	
	public int Id 
	{
		get 
		{
			return _id;
		}
	}
	
	public string Name 
	{
		get
		{
			return _name;
		}
		set
		{
			_name = value;
		}
	}
	
	public string Post 
	{
		get
		{
			// Builds "clan_" plus the enum name, for example "clan_officer".
			return "clan_"+_post;
		}
	}
	
	public clan_posts PostValue
	{
		get
		{
			return _post;
		}
	}
	
	public int TroopsRecieved 
	{
		get
		{
			return _troops_recieved;
		}
		set
		{
			_troops_recieved = value;
		}
	}
	
	public int TroopsSent 
	{
		get
		{
			return _troops_sent;
		}
		set
		{
			_troops_sent = value;
		}
	}
	
	public string UserId 
	{
		get
		{
			return _user_id;
		}
	}
	
	public int UserRank
	{
		get
		{
			return _user_rank;
		}
	}
	
	public int Request
	{
		get
		{
			return _request;
		}
	}
	
	public List<DonateData> donate_data
	{
		get{return _donate_data;}
	}
	public void clear_donate()
	{
		_donate_data.Clear();
	}
	
	public int clan_icon{
		get{return _clan_icon;}
	}
	
	public string ClanName{
		get{return _clan_name;}
	}
	
	public int Level{
		get {return _level;}
	}
	
	public static ClanUserBase from_json_data(Hashtable data)
	{			
		ClanUserBase clan_user = new ClanUserBase ();
		int.TryParse(data["id"].ToString(), out clan_user._id);
		clan_user._user_id = data["user_id"].ToString ();
		int.TryParse(data["clan_id"].ToString(), out clan_user._clan_id);
		int.TryParse(data["user_rank"].ToString(), out clan_user._user_rank);
		int.TryParse(data["request"].ToString(), out clan_user._request);
		// The counter is read from the "troops_send" key.
		int.TryParse(data["troops_send"].ToString(), out clan_user._troops_sent);
		int.TryParse(data["troops_recieved"].ToString(), out clan_user._troops_recieved);
		int.TryParse(data["level"].ToString(), out clan_user._level);
		// A null "defeat_time" is stored as 0.
		if (data["defeat_time"] != null)
			int.TryParse(data["defeat_time"].ToString(), out clan_user._defeat_time);
		else
			clan_user._defeat_time = 0;
		
		if(data.ContainsKey("clan_icon") && data["clan_icon"]!=null)
		{
			int.TryParse(data["clan_icon"].ToString(), out clan_user._clan_icon);
		}
		
		if(data.ContainsKey("clan_name") && data["clan_name"]!=null)
		{
			clan_user._clan_name = data["clan_name"].ToString();
		}
		else
		{
			clan_user._clan_name = string.Empty;
		}
		
		
		List<DonateData> donates = new List<DonateData>();
		// Donations come as comma-separated "item_id:level" pairs; for example "4:2,7:1" gives two
		// entries, and each `DonateData` may lower its level to the upgrade's maximum.
		if(!string.IsNullOrEmpty((string)data["donate_data"]))
		{
			string[] items = ((string)data["donate_data"]).Split(new char[]{','});
			for(int i=0; i<items.Length;i++)
			{
				string[] item = items[i].Split(':');
				DonateData val = new DonateData(int.Parse(item[0]), int.Parse(item[1]));
				donates.Add(val);		
			}
		}
		clan_user._donate_data = donates;
		// A null user name becomes "noname".
		clan_user._name = data["user_name"] != null ? data["user_name"].ToString():"noname";
		// An unknown post value makes `Enum.Parse` throw.
		clan_user._post = (clan_posts)System.Enum.Parse(typeof(clan_posts), data["post"].ToString ());
		
		return clan_user;		
	}
	
	public void add_donated_unit(int item_id, int level)
	{
		_donate_data.Add(new DonateData(item_id, level));
	}
	
	public int current_capacity 
	{
		get
		{
			// Adds the shop size of each donated item; for example, items of size 1 and 5 give 6.
			int res = 0;
			foreach(var data in _donate_data)
			{
				res+=Shoppables.get_by_id(data.item_id).size;
			}
			return res;
		}
	}
}
