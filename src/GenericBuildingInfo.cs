/*
 * Derives a building's upgrade ladder from its item name. A name containing "Level" carries its
 * level after the last 'l'; any other name is level 1. The maximum level comes from following the
 * produce chain to its end. Baseclasses for the next and maximum levels are looked up by
 * rebuilding the name for that level. Subclasses call set_param and refresh to fill and update the
 * dialog's bars; this base class supplies the hitpoints bar, the title and the money cost per
 * level.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;

public class GenericBuildingInfo
{
	protected BuildingInfoDialog dialog;
	protected BuildingBase building;
	
	protected Baseclass base_class;
	
	protected int current_level;
	protected Baseclass next_level_baseclass;
	protected Baseclass max_level_baseclass;
	
	protected int max_level;
	
	public GenericBuildingInfo(BuildingInfoDialog dialog, Baseclass base_class)
	{
		this.dialog = dialog;
		this.base_class = base_class;

		// For example, "HutLevel3" gives 3, since the last 'l' ends "Level", while "Hut" gives 1.
		current_level = get_level_from_name(base_class.item_name);
		max_level = calculate_max_level();
		if (current_level >= max_level)
		{
			// Only ever cleared here, never set to true.
			this.dialog.has_upgrade = false;	
		}

		// get_baseclass clamps to max_level, so at the top level this returns the current level's
		// baseclass rather than null.
		next_level_baseclass = get_baseclass(base_class.item_name, current_level + 1);
		max_level_baseclass = get_baseclass(base_class.item_name, max_level);
	}
	
	public GenericBuildingInfo(BuildingInfoDialog dialog, Baseclass base_class, BuildingBase building) : this(dialog, base_class)
	{
		this.building = building;	
	}
	
	public int CurrentLevel
	{
		get { return current_level; }	
	}
	
	public int NextLevelUpgradeHqRequire
	{
		// The null check covers only a failed name lookup, since clamping otherwise yields a
		// baseclass.
		get { return next_level_baseclass == null ? 0 : next_level_baseclass.require_hg_level; }
	}
	
	public virtual void set_param()
	{
		if (current_level < max_level)
		{
			// Build time is read from the next level's stage_length.
			dialog.time_value.text = StringHelper.seconds_to_time(ObjectBase.class_baseclass_from_name(get_name_from_level(current_level + 1)).stage_length, 4);
		}
		
		dialog.description_label.text = base_class.description;
			
		dialog.setup_bar(null, LanguageManager.get_key("unit_info_dialog_hitpoints"), base_class.hitpoints, next_level_baseclass.hitpoints, 
			0, dialog.has_upgrade ? max_level_baseclass.hitpoints : base_class.hitpoints, "icon_hp");
	}
	
	public virtual void show_title()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendFormat("{0} {2} {1}", base_class.name, dialog.has_upgrade ? (current_level + 1).ToString() : current_level.ToString(),
			LanguageManager.get_key("level"));
		dialog.title.text = sb.ToString();
	}
	
	public int get_costs(int level)
	{
		Hashtable drop = new Hashtable();
		
		if (level <= 1)
		{
			drop = Config.reward_manager.get_drop("create", base_class.costs);
		} 
		else
		{
			Baseclass bc = ObjectBase.class_baseclass_from_name(get_name_from_level(level));
			if (bc != null)
			{
				drop = Config.reward_manager.get_drop("create", bc.costs);
			}
		}
		if (!drop.ContainsKey("money"))
		{
			return 0;
		}
		// The money entry is negated, so a drop with money -500 yields 500; without a money entry
		// the cost is 0.
		return -((int)drop["money"]);
	}
	
	private float get_hitpoints(string name, int level)
	{
		if (level <= 1)
		{
			return base_class.hitpoints;
		}
		
		if (level > max_level)
		{
			level = max_level;
		}
		
		bool contains = name.Contains("Level");
		
		StringBuilder sb = new StringBuilder(name);
		
		if ( contains )
		{
			sb.Replace(name.Substring( name.LastIndexOf('l') + 1 ), level.ToString() );
		}
		else
		{
			sb.Append( "Level" + level.ToString() );
		}
		
		return ObjectBase.class_baseclass_from_name(sb.ToString()).hitpoints;
	}
	
	protected Baseclass get_baseclass(string name, int level)
	{
		if (level <= 1)
		{
			return base_class;
		}
		
		if (level > max_level)
		{
			level = max_level;
		}
		
		bool contains = name.Contains("Level");
		
		StringBuilder sb = new StringBuilder(name);
		
		if ( contains )
		{
			// Replace changes every occurrence of the old number in the name, not just the suffix.
			sb.Replace(name.Substring( name.LastIndexOf('l') + 1 ), level.ToString() );
		}
		else if (level > 1)
		{
			sb.Append( "Level" + level.ToString() );
		}
		
		return ObjectBase.class_baseclass_from_name(sb.ToString());
	}

	protected string get_name_from_level(int level)
	{
		if (level <= 1)
		{
			return base_class.item_name;
		}
		
		StringBuilder sb = new StringBuilder(base_class.item_name);
		
		if ( base_class.item_name.Contains("Level") )
		{
			sb.Replace(base_class.item_name.Substring( base_class.item_name.LastIndexOf('l') + 1 ), level.ToString() );
		}
		else
		{
			sb.AppendFormat("{0}{1}", "Level", level.ToString() );
		}
		
		return sb.ToString();
	}
	
	protected int calculate_max_level()
	{
		string name = base_class.item_name;
		
		// Each step looks up the current name's produce until none remains. Hut, then HutLevel2,
		// then HutLevel3 with no produce ends on HutLevel3, giving a maximum of 3.
		for (string produce = base_class.produce; produce != null;
			produce = ObjectBase.class_baseclass_from_name(produce).produce)
		{
			name = produce;
		}
		
		return get_level_from_name(name);
	}
	
	protected int get_level_from_name(string name)
	{
		bool contains = name.Contains("Level");
		
		if (!contains)
		{
			return 1;
		}
		
		// A suffix that is not a number throws FormatException.
		return Convert.ToInt32(name.Substring(name.LastIndexOf('l') + 1));
	}
	
	/// <summary>
	/// No-op by default; subclasses with live values override it.
	/// </summary>
	public virtual void refresh()
	{
		
	}
}
