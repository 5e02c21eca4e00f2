/*
 * Parses a clan summary from a JSON hashtable into read-only fields, with `Index` as the only
 * settable value. A deleted clan keeps only its id and the deleted flag. Some of the other fields
 * use `int.TryParse`, which leaves 0 when the text is not a number.
 */
using System.Collections;


public class ClanItemBase {
	private int _id;
	private int _index;
	private int _icon;
	private string _name;
	private string _description;
	private string _type;
	private int _members_max;
	private int _members_cnt;
	private int _total_score;
	private int _min_rank;
	private int[][] medals;
	private int update_time;
	private bool is_deleted;
	
	public ClanItemBase()
	{
		
	}
	
	public int MinRank
	{
		get { return _min_rank; }
	}
	
	public int Id
	{
		get{return _id;}
	}
	
	public string Description
	{
		get{return _description;}
	}
	
	public int Icon
	{
		get{return _icon;}
	}
	public int Index
	{
		get{return _index;}
		set{_index = value;}
	}
	public int MembersCnt
	{
		get{return _members_cnt;}
	}
	
	public int MembersMax
	{
		get{return _members_max;}
	}
	
	public string Name
	{
		get{return _name;}
	}
	public int TotalScore
	{
		get{return _total_score;}
	}
	public string Type
	{
		// Returns the raw type with a "clan_type_" prefix, while `TypeValue` gives the raw value.
		get{return "clan_type_"+_type;}
	}
	
	public string TypeValue
	{
		get{return _type;}
	}
	
	public int[][] Medals
	{
		get{return medals;}
	}
	
	public int UpdateTime
	{
		get {return update_time;}
	}
	
	public bool IsDeleted
	{
		get{return is_deleted;}
	}
	
	public static ClanItemBase from_json_data(Hashtable data)
	{			
		ClanItemBase clan = new ClanItemBase ();
		int.TryParse(data["id"].ToString(), out clan._id);
		// For a deleted clan, parsing stops here, so name, description and the other fields stay
		// at their defaults.
		if(data.ContainsKey("is_deleted") && bool.Parse(data["is_deleted"].ToString()))
		{
			clan.is_deleted=true;
			return clan;
		}
		clan._name = data["name"].ToString ();
		clan._description = data["description"].ToString ();
		// Unlike the counters below, the icon uses `int.Parse`, which throws on non-numeric text.
		clan._icon = int.Parse(data["icon"].ToString());
		clan._type = data["type"].ToString ();
		int.TryParse(data["max_members"].ToString (), out clan._members_max);
		int.TryParse(data["users_cnt"].ToString(), out clan._members_cnt);
		int.TryParse(data["score_sum"].ToString (), out clan._total_score);
		int.TryParse(data["min_rank"].ToString (), out clan._min_rank);
		if(data.ContainsKey("medals"))
		{
			// Medals come as comma-separated "a:b" pairs; for example "3:1,5:2" becomes
			// {{3,1},{5,2}}. `Medals` stays null when the key is absent or the string is empty.
			string s = data["medals"] as string;
			if(s.Length > 0)
			{
				string[] arr = s.Split(',');
				clan.medals = new int[arr.Length][];
				int i = 0;
				foreach(string r in arr)
				{
					string[] rr = r.Split(':');
					clan.medals[i] = new int[2];
					clan.medals[i][0] = int.Parse(rr[0]);
					clan.medals[i][1] = int.Parse(rr[1]);
					i++;
				}
			}
		}
		
		if(data.ContainsKey("update_time"))
		{
			// Without an "update_time" key the value stays 0.
			clan.update_time = int.Parse(data["update_time"].ToString());
		}
		
		return clan;		
	}	
}
