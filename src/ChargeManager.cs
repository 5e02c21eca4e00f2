/*
 * Counts used charges per item id in a static dictionary and joins them as id:count pairs
 * separated by commas. For example, {5:2, 7:1} gives "5:2,7:1". use_charge adds to a count,
 * update_charge overwrites it, and reset empties the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChargeManager
{
	private static Dictionary<int, int> _used_charges = new Dictionary<int, int>();

	public static void reset()
	{
		_used_charges.Clear();
	}

	public static void use_charge(int item_id, int charges = 1)
	{
		if (_used_charges.ContainsKey(item_id))
		{
			_used_charges[item_id] += charges;
		}else{
			_used_charges[item_id] = charges;
		}
	}

	public static void update_charge(int item_id, int charges)
	{
		_used_charges[item_id] = charges;
	}

	public static string GetChargableItemsString ()
	{
		string s = string.Empty;

		foreach (var item in _used_charges)
		{
			if (!string.IsNullOrEmpty(s))
			{
				s += ",";
			}

			s += string.Format("{0}:{1}", item.Key, item.Value);
		}

		return s;
	}
}
