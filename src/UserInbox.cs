/*
 * Holds one inbox message parsed from a server hashtable and resolves its sender details in one of
 * three ways. to_json_data writes back only the message fields, not the sender details.
 */
using System.Collections;

public class UserInbox
{
	public int id = 0;
	public string sender_id;
    public string sender_name;
    public int sender_level;
    public int sender_clan_id;
    public string sender_clan_name;
    public int sender_clan_icon;
    public int type = 0;
	public int time = 0;
	public bool is_new = false;
	public string data;
	public string text;

    public UserInbox()
	{

	}

	public void from_json_data(Hashtable json)
	{
		id = int.Parse(json["id"].ToString());
		sender_id = json["sender_id"].ToString();
		type = int.Parse(json["type"].ToString());
		time = int.Parse(json["time"].ToString());
		// The server sends "new" as 1 or 0; any other number reads as not new.
		is_new = int.Parse(json["new"].ToString()) == 1;
		data = json["data"].ToString();
		text = json["text"].ToString();
        // Sender id "0" gets a localised admin name. Otherwise the sender details come from the
        // payload when it has a name key; if it does not, the id itself serves as the name, with
        // level 1 and no clan.
        if (sender_id == "0")
        {
            sender_name = LanguageManager.get_key("inbox_admin_name");
        }
        else if (json.ContainsKey("name"))
        {
            sender_name = json["name"].ToString();
            sender_level = int.Parse(json["level"].ToString());
            sender_clan_id = int.Parse(json["clan_id"].ToString());
            // Clan name and icon are read only for a positive clan id with a non-null clan_name.
            if (sender_clan_id > 0 && json["clan_name"] != null)
            {
                sender_clan_name = json["clan_name"].ToString();
                sender_clan_icon = int.Parse(json["clan_icon"].ToString());
                
            }
        }
        else
        {
            sender_name = sender_id.ToString();
            sender_level = 1;
            sender_clan_id = 0;
        }
	}
	
	public Hashtable to_json_data()
	{
		Hashtable data = new Hashtable();
		data["id"] = id;
		data["sender_id"] = sender_id;
		data["type"] = (int)type;
		data["time"] = time;
		data["new"] = is_new ? 1 : 0;
		data["data"] = this.data;
		data["text"] = (string)text;
		return data;
	}

}
