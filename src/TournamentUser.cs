/*
 * Fills one tournament standing row for a player from a server hashtable, using defaults for
 * optional fields.
 */
using System.Collections;
using UnityEngine;

using JsonFx.Json;
public class TournamentUser
{
    public string user_id;
    public string user_name;
    public int clan_id;
    public int clan_icon;
    public string clan_name;
    public int value;
    public int delta;
    public int place;
    public int level;

    public TournamentUser()
    {
    }

    public void from_hash(Hashtable data)
    {
        user_id = data["user_id"].ToString();
        // A null name becomes "Noname". user_id, value, delta and place are required, and throw
        // when missing.
        if (data["name"] != null)
        {
            user_name = data["name"].ToString();
        }
        else
            user_name = "Noname";
        value = int.Parse(data["value"].ToString());
        delta = int.Parse(data["delta"].ToString());
        place = int.Parse(data["place"].ToString());
        // A missing level defaults to 1.
        if (data.ContainsKey("level"))
        {
            level = int.Parse(data["level"].ToString());
        }
        else
            level = 1;
        // Clan fields are read only when clan_id is present, and then clan_icon and clan_name must
        // be present too; otherwise the clan fields keep their previous values.
        if (data.ContainsKey("clan_id"))
        {
            clan_id = int.Parse(data["clan_id"].ToString());
            clan_icon = int.Parse(data["clan_icon"].ToString());
            clan_name = data["clan_name"].ToString();
        }
    }
}
