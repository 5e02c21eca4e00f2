/*
 * Holds one clan record and its members, keyed by user id, built from a JSON hashtable with "clan"
 * and "clan_members" entries. A deleted clan is returned with no members. Members can later be
 * replaced or removed one by one, and the leader is found by searching for the master post.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClanInfoBase 
{
	Dictionary<string, ClanUserBase> _members;
	ClanItemBase _clan;
	
	public ClanInfoBase ()
	{
		_members = new Dictionary<string, ClanUserBase>();		
	}
	
	public Dictionary<string, ClanUserBase> Members 
	{
		get
		{
			return _members;
		}
	}
	
	public ClanItemBase Clan 
	{
		get
		{
			return _clan;
		}
	}
	
	public static ClanInfoBase from_json_data(Hashtable data)
	{			
		ClanInfoBase clan = new ClanInfoBase ();
		clan._clan = ClanItemBase.from_json_data(data["clan"] as Hashtable);
		if(!clan.Clan.IsDeleted)
		{
			ArrayList members = data["clan_members"] as ArrayList;
			foreach (Hashtable h in members) {
				ClanUserBase member = ClanUserBase.from_json_data(h);
				// `Dictionary.Add` throws if two members share a user id.
				clan._members.Add(member.UserId, member);
			}
		}
		return clan;		
	}
	
	public string LeaderId 
	{
		get
		{
			// Returns the first member whose post is master, or an empty string when none is.
			foreach(KeyValuePair<string, ClanUserBase> kvp in Members)
			{
				ClanUserBase user = kvp.Value;
				if(user.PostValue == ClanUserBase.clan_posts.master)
				{
					return user.UserId;
				}
			}
			return string.Empty;
		}
	}
	public static void invite_to_clan (string user_id_to_invite)
	{
		Config.request_queue.add_queued_command(
				"invite_to_clan",
				new Hashtable(){
					{"second_user_id", user_id_to_invite}},
				null);
	}
	
	public void update_clan_member(Hashtable user)
	{
		var clan_user = ClanUserBase.from_json_data(user);
		// Indexer assignment inserts a new member or replaces the one with the same user id.
		_members[clan_user.UserId] = clan_user;
	}
	
	public void delete_member(string user_id)
	{
		_members.Remove(user_id);
	}
}
