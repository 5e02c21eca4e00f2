/*
 * Holds the fixed record for a small non-shoppable boletus prop with zero combat stats and removal
 * costs. It carries a _chance value, and is wrapped once in a Baseclass that every instance
 * returns.
 */
using System.Collections;
using JsonFx.Json;

public class BoletusABase : NatureObjectBase
{
	/// <summary>
	/// Matches Bush in every value except id, name, prefab and item name: scale 1.5, a 2 by 2 size,
	/// stage length 15, chance 20, and removal of -500 money returning +1 gold.
	/// </summary>
	private static Hashtable _data =	new Hashtable
	{
		{"_id",		306},
		{"_name",		"prop_boletus_a"},
		{"_description",		"item_default_desc"},
		{"_editor_category",		"buildings"},
		{"_super_class",		"NatureObjectBase"},
		{"_is_road",		false},
		{"_prefab_path",		"Prefubs/LevelObjects/boletus_a"},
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
		{"_scale",		1.5f},
		{"_sort_id",		10000},
		{"_projectile_speed",		25.0f},
		{"_costs",		new RewardData(new Hashtable{{"remove",			new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -500, 0, 0)})})}, {"finish_remove",			new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("gold", 1, 0, 0)})})}})},
		{"_item_category",		"buildings"},
		{"_primary_damage_multiplier",		1.0f},
		{"_tag",		"prop"},
		{"_race",		"human"},
		{"_width",		2},
		{"_height",		2},
		{"_stage_length",		15},
		{"_chance",		20},
		{"_item_name",		"BoletusA"}
	};

	/// <summary>
	/// _data must be declared above this field, because static initializers run in textual order.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(BoletusA), _data);

	public BoletusABase()
	{
	}
	
	public override Baseclass base_class { get { return _base_class; } }
}
