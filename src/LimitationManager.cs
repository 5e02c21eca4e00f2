using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Building limits by headquarters level (the HQ base class's "_limitations" {tag: max count})
/// and the shop's "new" marks: when the HQ level rises, every shop building whose limit grew is
/// new in its department until that department is opened. The marks are kept in
/// SettingsManager.buildings_update_data as {"hq_level": n, "new": {"race_department": [tags]}}.
/// </summary>
public static class LimitationManager
{
	private static readonly string[][] SHOP_DEPARTMENTS =
	{
		new string[] { null, "resource" },
		new string[] { null, "army" },
		new string[] { null, "defence" },
		new string[] { "common", "decor" },
	};

	public static HeadquarterBase hq { get; set; }

	/// <summary>
	/// Level of the headquarters on the field, else the player's.
	/// </summary>
	public static int current_hg_level
	{
		get { return hq != null && hq.base_class != null ? hq.base_class.level : (int)Config.app_user.hq_level; }
	}

	/// <summary>
	/// How many buildings with this tag the current headquarters allows; its table lists every limited tag, so a tag it leaves out is not limited.
	/// </summary>
	public static int get_limit(string tag)
	{
		Baseclass hq_class = hq != null && hq.base_class != null ? hq.base_class : hq_class_for_level(Config.app_user.race, (int)Config.app_user.hq_level);
		return limit_of(hq_class, tag);
	}

	private static int limit_of(Baseclass hq_class, string tag)
	{
		if (hq_class == null || tag == null)
		{
			return 0;
		}
		Hashtable limits = hq_class.get_param<object>("_limitations") as Hashtable;
		return limits != null && limits[tag] != null ? Convert.ToInt32(limits[tag]) : int.MaxValue;
	}

	private static Baseclass hq_class_for_level(string race, int level)
	{
		foreach (Baseclass bc in ItemCategories.get_category("buildings"))
		{
			if (bc.tag == "hg" && bc.race == race && bc.level == level && !bc.item_name.Contains("Tutorial"))
			{
				return bc;
			}
		}
		return null;
	}

	#region new shop content

	private static Hashtable load_data()
	{
		string raw = SettingsManager.buildings_update_data;
		Hashtable data = string.IsNullOrEmpty(raw) ? null : MiniJsonExtensions.hashtableFromJson(raw);
		if (data == null)
		{
			data = new Hashtable();
		}
		if (!(data["new"] is Hashtable))
		{
			data["new"] = new Hashtable();
		}
		return data;
	}

	private static void save_data(Hashtable data)
	{
		SettingsManager.buildings_update_data = data.toJson();
	}

	/// <summary>
	/// On login: starts the record at the current HQ level (also when it is from a higher-level
	/// account), or marks what a level-up made new
	/// since the last session.
	/// </summary>
	public static void update_buldings_data()
	{
		Hashtable data = load_data();
		if (data["hq_level"] == null || Convert.ToInt32(data["hq_level"]) > (int)Config.app_user.hq_level)
		{
			data = new Hashtable { {"new", new Hashtable()} };
			data["hq_level"] = (int)Config.app_user.hq_level;
			save_data(data);
		}
		else if (Convert.ToInt32(data["hq_level"]) < (int)Config.app_user.hq_level)
		{
			update_shop_new_content();
		}
	}

	/// <summary>
	/// After the HQ level rose: marks the shop buildings whose limit grew as new.
	/// </summary>
	public static void update_shop_new_content()
	{
		Hashtable data = load_data();
		string race = Config.app_user.race;
		int new_level = (int)Config.app_user.hq_level;
		int old_level = data["hq_level"] != null ? Convert.ToInt32(data["hq_level"]) : new_level - 1;
		Baseclass old_hq = hq_class_for_level(race, old_level);
		Baseclass new_hq = hq_class_for_level(race, new_level);
		Hashtable marks = data["new"] as Hashtable;

		foreach (string[] department in SHOP_DEPARTMENTS)
		{
			string dep_race = department[0] ?? race;
			Baseclass[] content = department_content(dep_race, department[1]);
			string key = dep_race + "_" + department[1];
			ArrayList tags = marks[key] as ArrayList ?? new ArrayList();
			foreach (Baseclass bc in content)
			{
				if (limit_of(new_hq, bc.tag) > limit_of(old_hq, bc.tag) && !tags.Contains(bc.tag))
				{
					tags.Add(bc.tag);
				}
			}
			if (tags.Count > 0)
			{
				marks[key] = tags;
			}
		}
		data["hq_level"] = new_level;
		save_data(data);
	}

	private static Baseclass[] department_content(string race, string department)
	{
		Hashtable deps = Shoppables.departments[race] as Hashtable;
		return (deps != null ? deps[department] as Baseclass[] : null) ?? new Baseclass[0];
	}

	public static int get_new_content_by_department(string race, string department)
	{
		ArrayList tags = (load_data()["new"] as Hashtable)[race + "_" + department] as ArrayList;
		return tags != null ? tags.Count : 0;
	}

	public static void clear_content_by_department(string race, string department)
	{
		Hashtable data = load_data();
		Hashtable marks = data["new"] as Hashtable;
		if (marks.ContainsKey(race + "_" + department))
		{
			marks.Remove(race + "_" + department);
			save_data(data);
		}
	}

	#endregion
}
