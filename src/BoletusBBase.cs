/*
 * Holds the fixed record for the larger boletus prop, with zero combat stats, removal costs and a
 * _chance value. It is wrapped once in a Baseclass shared by all instances through base_class.
 */
using System.Collections;
using JsonFx.Json;

public class BoletusBBase : NatureObjectBase
{
	/// <summary>
	/// Scale is 2.0 but the size is only 1 by 1. Removal costs -1000 money and returns +2 gold,
	/// twice BoletusA's numbers, with stage length 30 and chance 15; Crag uses the same costs,
	/// stage length and chance.
	/// </summary>
	private static Hashtable _data =	new Hashtable
	{
		{"_id",		307},
		{"_name",		"prop_boletus_b"},
		{"_description",		"item_default_desc"},
		{"_editor_category",		"buildings"},
		{"_super_class",		"NatureObjectBase"},
		{"_is_road",		false},
		{"_prefab_path",		"Prefubs/LevelObjects/boletus_b"},
		{"_shop_department",		"buildings"},
		{"_shop_icon",		"Props"},
		{"_shoppable",		false},
		{"_move",		false},
		{"_fake",		true},
		{"_object_height",		5.0f},
		{"_armor",		1.0f},
		{"_damage",		0.0f},
		{"_range",		0.0f},
		{"_speed",		0.0f},
		{"_attack_rate",		0.0f},
		{"_attack_aoe",		0.0f},
		{"_agr_radius",		0.0f},
		{"_rotation_speed",		0.0f},
		{"_priority_tag",		0},
		{"_hitpoints",		200.0f},
		{"_scale",		2.0f},
		{"_sort_id",		10000},
		{"_projectile_speed",		25.0f},
		{"_costs",		new RewardData(new Hashtable{{"remove",			new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -1000, 0, 0)})})}, {"finish_remove",			new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("gold", 2, 0, 0)})})}})},
		{"_item_category",		"buildings"},
		{"_primary_damage_multiplier",		1.0f},
		{"_tag",		"prop"},
		{"_race",		"human"},
		{"_width",		1},
		{"_height",		1},
		{"_stage_length",		30},
		{"_chance",		15},
		{"_item_name",		"BoletusB"}
	};

	/// <summary>
	/// Static initializers run in textual order, so moving this above _data would pass null.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(BoletusB), _data);

	public BoletusBBase()
	{
	}
	
	public override Baseclass base_class { get { return _base_class; } }
}
