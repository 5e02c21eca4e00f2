/*
 * Holds the UA flag decoration's settings in one static table, wrapped once in a Baseclass for
 * FlagUA and returned by base_class for every instance.
 */
using System.Collections;
using UnityEngine;

public class FlagUABase : DecorBase
{
	/// <summary>
	/// Across the flag tables in this document, _id runs from 272 to 278 with one value each, and
	/// this one takes 274; its only cost is a "create" action of money -100000.
	/// </summary>
	private static Hashtable _data = new Hashtable () {
		{"_id",274},
		{"_name","Flag_UA"},
		{"_description","d_cosmetics"},
		{"_editor_category","buildings"},
		{"_super_class","DecorBase"},
		{"_is_road",false},
		{"_prefab_path","Prefubs/Buildings/Decor/flag_ua"},
		{"_shop_department","decor"},
		{"_shop_icon","{0}/images/icons/FlagUA.png"},
		{"_shoppable",true},
		{"_move",true},
		{"_fake",true},
		{"_object_height",5f},
		{"_armor",1f},
		{"_damage",0f},
		{"_range",0f},
		{"_speed",0f},
		{"_attack_rate",0f},
		{"_attack_aoe",0f},
		{"_agr_radius",0f},
		{"_rotation_speed",0f},
		{"_priority_tag",0},
		{"_hitpoints",200f},
		{"_scale",1f},
		{"_sort_id",10000},
		{"_projectile_speed",25f},
		{"_costs", new RewardData(new Hashtable () {
			{"create",new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("money", -100000, 0, 0)})})}})},
		{"_item_category","buildings"},
		{"_primary_damage_multiplier",1f},
		{"_preview_scale",1f},
		{"_tag","flag"},
		{"_race","common"},
		{"_width",1},
		{"_height",1},
		{"_item_name","FlagUA"},
	};

	/// <summary>
	/// This must stay below _data, because static initializers run in declaration order.
	/// </summary>
	public static Baseclass _base_class = new Baseclass (typeof (FlagUA), _data);

	public override Baseclass base_class { get { return _base_class; } }
}
