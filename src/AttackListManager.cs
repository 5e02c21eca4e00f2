using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The battle log from the server's attack_list, last_attack and revenge_upd. Flags: 1 a defence
/// (the player's base was attacked), 2 the player's attack, 3 the player's training attack,
/// 4 a training attack on the player. Defences that ended after the last seen one are "new":
/// they are counted in the inbox and shown once at login.
/// </summary>
public static class AttackListManager
{
	private const string KEY_LAST_SEEN = "last_seen_defence_time";

	private static readonly List<Hashtable> _raw = new List<Hashtable>();
	private static readonly List<AttackListItemBase> _list = new List<AttackListItemBase>();
	private static readonly List<AttackListItemBase> _new_attacks = new List<AttackListItemBase>();

	public static int attacks_count { get; set; }

	/// <summary>
	/// Replaces the log with the server's list (newest first) and shows the defences the player
	/// hasn't seen yet.
	/// </summary>
	public static void Load_attacks_all(IEnumerable attacks)
	{
		_raw.Clear();
		if (attacks != null)
		{
			foreach (object entry in attacks)
			{
				Hashtable data = (entry is DictionaryEntry ? ((DictionaryEntry)entry).Value : entry) as Hashtable;
				if (data != null)
				{
					_raw.Add(data);
				}
			}
		}
		rebuild();

		int last_seen = SettingsManager.read_int(KEY_LAST_SEEN, 0);
		int newest = last_seen;
		_new_attacks.Clear();
		foreach (AttackListItemBase item in _list)
		{
			if (item.Flag == 1 && item.EndTime > last_seen)
			{
				_new_attacks.Add(item);
				newest = Math.Max(newest, item.EndTime);
			}
		}
		attacks_count = _new_attacks.Count;
		if (newest != last_seen)
		{
			SettingsManager.write_int(KEY_LAST_SEEN, newest);
		}
		if (_new_attacks.Count > 0 && last_seen > 0 && Config.is_player_user() && !TutorialManager.tutorial_active)
		{
			SimpleDelegate show = null;
			show = delegate
			{
				Config.scene.on_response -= show;
				GenericBaseDialog<NewBattleDialog>.show_dialog(new Hashtable());
			};
			Config.scene.on_response += show;
		}
	}

	/// <summary>
	/// Puts a battle that just ended at the top of the log.
	/// </summary>
	public static void add_attack_to_list(Hashtable attack)
	{
		if (attack == null)
		{
			return;
		}
		int index = find(attack["id"]);
		if (index >= 0)
		{
			_raw.RemoveAt(index);
		}
		_raw.Insert(0, attack);
		rebuild();
		AttackListItemBase item = _list.Find(a => a.DbId == Convert.ToInt32(attack["id"]));
		if (item != null && item.Flag == 1)
		{
			attacks_count++;
			SettingsManager.write_int(KEY_LAST_SEEN, Math.Max(SettingsManager.read_int(KEY_LAST_SEEN, 0), item.EndTime));
		}
	}

	/// <summary>
	/// Applies changed fields (e.g. revenged) to the logged battle with the same id; also takes
	/// {id: {fields}} for several battles.
	/// </summary>
	public static void update_log(Hashtable update)
	{
		if (update == null)
		{
			return;
		}
		if (update.ContainsKey("id"))
		{
			merge(update);
		}
		else
		{
			foreach (DictionaryEntry entry in update)
			{
				Hashtable fields = entry.Value as Hashtable ?? new Hashtable { {"revenged", entry.Value} };
				fields["id"] = entry.Key;
				merge(fields);
			}
		}
		rebuild();
	}

	private static void merge(Hashtable fields)
	{
		int index = find(fields["id"]);
		if (index < 0)
		{
			return;
		}
		foreach (DictionaryEntry field in fields)
		{
			if (field.Key.ToString() != "id")
			{
				_raw[index][field.Key] = field.Value;
			}
		}
	}

	private static int find(object id)
	{
		if (id == null)
		{
			return -1;
		}
		string key = id.ToString();
		return _raw.FindIndex(h => h["id"] != null && h["id"].ToString() == key);
	}

	private static void rebuild()
	{
		_list.Clear();
		foreach (Hashtable data in _raw)
		{
			try
			{
				_list.Add(AttackListItemBase.from_json_data(data));
			}
			catch (Exception e)
			{
				RtsDebug.LogWarning("Bad attack log entry: " + e.Message);
			}
		}
		_list.Sort((a, b) => b.EndTime.CompareTo(a.EndTime));
	}

	private static List<AttackListItemBase> with_flags(params int[] flags)
	{
		return _list.FindAll(a => Array.IndexOf(flags, a.Flag) >= 0);
	}

	public static List<AttackListItemBase> all_attacks()
	{
		return with_flags(2);
	}

	public static List<AttackListItemBase> all_defences()
	{
		return with_flags(1);
	}

	public static List<AttackListItemBase> all_trainings()
	{
		return with_flags(3, 4);
	}

	/// <summary>
	/// Defences that happened while the player was away (at the last full log load).
	/// </summary>
	public static List<AttackListItemBase> new_attacks()
	{
		return new List<AttackListItemBase>(_new_attacks);
	}
}
