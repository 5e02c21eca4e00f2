/*
 * Describes a second ruins level object in the same way. A static table of stats, prefab path and
 * the two removal actions, remove and finish_remove, is bound to the type Ruins3 through one
 * shared Baseclass that base_class returns.
 */
using System.Collections;
using ProtoBuf;

[System.Serializable]
public class Ruins3Base : NatureObjectBase {
	/// <summary>
	/// Built once, when the type is first used. Hashtable stores boxed objects, so a reader must
	/// unbox each entry as the exact type written here: _stage_length is an int 1200, _hitpoints a
	/// float 200f.
	/// </summary>
	private static Hashtable _data = new Hashtable() {
		{"_id", 251},
		{"_name", "Ruins1"},
		{"_description", "item_default_desc"},
		{"_editor_category", "buildings"},
		{"_super_class", "NatureObjectBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/LevelObjects/ruins_2"},
		{"_shop_department", "buildings"},
		{"_shop_icon", "Props"},
		{"_shoppable", false},
		{"_move", false},
		{"_fake", true},
		{"_object_height", 5f},
		{"_armor", 1f},
		{"_damage", 0f},
		{"_range", 0f},
		{"_speed", 0f},
		{"_attack_rate", 0f},
		{"_attack_aoe", 0f},
		{"_agr_radius", 0f},
		{"_rotation_speed", 0f},
		{"_priority_tag", 0},
		{"_hitpoints", 200f},
		{"_scale", 1f},
		{"_sort_id", 10000},
		{"_projectile_speed", 25f},
		{"_costs", new RewardData(new Hashtable() {
			{"remove", new RewardAction(new RewardRoll(0, new RewardItem("money", -2000, 0, 0)))},
			{"finish_remove", new RewardAction(new RewardRoll(100, new RewardItem("gold", 1, 0, 10)))},
		})},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1f},
		{"_tag", "prop"},
		{"_race", "human"},
		{"_width", 4},
		{"_height", 4},
		{"_stage_length", 1200},
		{"_item_name", "Ruins3"},
	};
	/// <summary>
	/// Kept after _data because static initializers run top to bottom.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(Ruins3), _data);
	public override Baseclass base_class {
		get {return _base_class;}
	}
}
