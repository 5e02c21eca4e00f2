/*
 * Keeps the flower prop's settings in a static table, bound through a single Baseclass to Flower
 * and returned by base_class for every instance.
 */
using System.Collections;
using UnityEngine;

public class FlowerBase : NatureObjectBase
{
	/// <summary>
	/// Unlike the flags, this table has no "create" cost; it has a "remove" action of money -10000
	/// and a "finish_remove" action of gold 5, and it sets _move false, _race human, _scale 1.5,
	/// width and height 2, _stage_length 120 and _chance 5.
	/// </summary>
	private static Hashtable _data = new Hashtable () {
		{"_id",312},
		{"_name","prop_flower"},
		{"_description","item_default_desc"},
		{"_editor_category","buildings"},
		{"_super_class","NatureObjectBase"},
		{"_is_road",false},
		{"_prefab_path","Prefubs/LevelObjects/flower"},
		{"_shop_department","buildings"},
		{"_shop_icon","Props"},
		{"_shoppable",false},
		{"_move",false},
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
		{"_scale",1.5f},
		{"_sort_id",10000},
		{"_projectile_speed",25f},
		{"_costs", new RewardData(new Hashtable () {
			{"remove",new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("money", -10000, 0, 0)})})},
			{"finish_remove",new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("gold", 5, 0, 0)})})}})},
		{"_item_category","buildings"},
		{"_primary_damage_multiplier",1f},
		{"_tag","prop"},
		{"_race","human"},
		{"_width",2},
		{"_height",2},
		{"_stage_length",120},
		{"_chance",5},
		{"_item_name","Flower"},
	};

	/// <summary>
	/// This depends on _data being initialized first, which holds because _data is declared above
	/// it.
	/// </summary>
	public static Baseclass _base_class = new Baseclass (typeof (Flower), _data);

	public override Baseclass base_class { get { return _base_class; } }
}
