/*
 * Keeps each item's cooldown end time keyed by item id, merged from server JSON or set from server
 * time, and reports 0 for items without an entry.
 */
using System.Collections;
using System.Collections.Generic;

public class ItemsCooldownManager
{
	private static Dictionary<int, int> items = new Dictionary<int, int>();

	public static void from_json(Hashtable json)
	{
		if (json == null)
		{
			return;
		}
		foreach (DictionaryEntry item in json)
		{
			Hashtable hashtable = item.Value as Hashtable;
			int key = int.Parse(hashtable["item_id"].ToString());
			int value = int.Parse(hashtable["end_time"].ToString());
			items[key] = value;
		}
	}

	public static int get_value(int id)
	{
		return (!items.ContainsKey(id)) ? 0 : items[id];
	}

	public static void add_value(int id, int cooldown)
	{
		// The end time is absolute: with server_time 1000 and cooldown 60, the stored value is
		// 1060.
		items[id] = Config.scene.server_time + cooldown;
	}
}
