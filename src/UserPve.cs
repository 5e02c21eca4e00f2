/*
 * Describes one PvE level. Static settings come from a config hashtable passed to the constructor,
 * and the player's progress (stars, completion, money, friends) is applied later by load from
 * network data. to_json_data writes back that progress plus the level id and group. Several
 * properties read the config table on demand, so their casts require the stored values to have
 * exactly those types.
 */
using System;
using System.Collections;
using System.Diagnostics;

using UnityEngine;

public class UserPve
{
    public string key;
    public int level_id;
    public PInt stars;
    public bool completed;
    public PInt avaliable_money;
    public PInt need_friends;
    public string[] friends;
    public string[] require;
    public Hashtable data;

    public string group;
    public bool hidden;

    public int hero_exp
    {
        get
        {
            // The config value is doubled while "heroweek" is active in ActionsManager.
            int val = (int)data["hero_exp"];
            if(Singleton<ActionsManager>.Instance.is_active("heroweek"))
            {
                return val * 2;
            }   
            return val;
        }
    }

    public string name
    {
        get { return LanguageManager.get_key(data["name"].ToString()); }
    }

    public float x
    {
        get { return (float)data["x"]; }
    }

    public float y
    {
        get { return (float)data["y"]; }
    }

    public string icon
    {
        get { return data["icon"].ToString(); }
    }

    public UserPve(string ikey, Hashtable inital_data)
    {
        key = ikey;
        data = inital_data;
        level_id = (int)inital_data["id"];
        // A missing or non-string-array require becomes an empty array below. id, group, friends
        // and money are required and must be stored with those exact types.
        require = inital_data["require"] as string[];
        group = (string)inital_data["group"];
        need_friends = (int)inital_data["friends"];
        friends = new string[0];
        // hidden defaults to false when the key is absent.
        hidden = inital_data.ContainsKey("hidden") && (bool)inital_data["hidden"];
        if (require == null) 
        { 
            require = new string[0];
        }
        stars = 0;
        
        completed = false;
        avaliable_money = (int)inital_data["money"];
    }

    public string[] scenario
    {
        get
        {
            if (!data.ContainsKey("scenario")) { return null; }
            return data["scenario"] as string[];
        }
    }

    public string on_start_event
    {
        get
        {
            return data.ContainsKey("on_start_event") ? data["on_start_event"] as string : null;
        }
    }

    public void load(Hashtable network_data)
    {
        stars = int.Parse(network_data["stars"].ToString());
        completed = int.Parse(network_data["completed"].ToString()) == 1;
        avaliable_money = int.Parse(network_data["money"].ToString());

        string str_friends = network_data["friends"].ToString();
        // Friends arrive as one comma-separated string, and an empty string gives an empty array.
        // to_json_data joins them back the same way.
        friends = string.IsNullOrEmpty(str_friends) ? new string[0] : str_friends.Split(',');
    }

    public Hashtable to_json_data()
    {
        Hashtable data = new Hashtable();
        data["stars"] = (int)stars;
        data["completed"] = completed ? 1 : 0;
        data["level_id"] = level_id;
        data["money"] = (int)avaliable_money;
        data["friends"] = string.Join(",", friends);
        data["group"] = group;
        return data;
    }

    [DebuggerStepThrough]
    public string get_friend(int index)
    {
        // Returns an empty string for an index past the end of friends.
        if (index < friends.Length)
            return friends[index];

        return string.Empty;
    }
}
